global using TurnData = A.de;
