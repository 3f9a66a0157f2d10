global using GodSever = God;
