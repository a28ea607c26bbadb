namespace RalmeMex.Common {
    /// <summary>
    /// Converter codes starting at 1. The numbers must stay fixed if they are stored or sent to the
    /// server.
    /// </summary>
    public enum PyrometerReadingConverterCode {
        BLUE2 = 1, 
        MFT = 2, 
        EMERSON_OIL = 3, 
        THERMOWORKS = 4, 
        TESTO = 5, 
        TESTO_OIL = 6, 
        EBRO_PYRO = 7, 
        EBRO_OIL = 8, 
        TMD = 9, 
        CUSTOM = 10
    }
}
