global using HeroItem = A.cu;
global using HeroItemInfo = A.cu;
global using MainMaterialItem = A.cu;
