global using CardBase = A.bo;
global using CardSkill = A.bo;
