// The stock-posting modes that one piece names unqualified (CalculationMode.Immediate, .Deferred) and
// compares with AppSettings.StockMode are values of AppSettings.CalculationMode.
global using CalculationMode = AppSettings.CalculationMode;
