global using MatchData = A.dc;
