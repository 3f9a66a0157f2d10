global using Card = A.bq;
global using CardSever = A.bq;
global using ShareCardData = A.bq;
global using CardDeckInfo = A.bq;
