namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// The app flavour a build runs as; platform settings report it and screens branch on it.
    /// </summary>
    public enum MobileApplicationEnum
    {
        Native,
        Spark,
        SPARK,
        SparkApp,
        ClassicSpark,
        MG365,
        MobilePRO,
        B2CApp,
        EOMMOBILE,
        IOSWEBVIEW,
        JalvaviaOnly,
        Launcher,
        MelviVik,
        QSRAudits,
        RalmeMex,
        TownMobileApplication
    }
}
