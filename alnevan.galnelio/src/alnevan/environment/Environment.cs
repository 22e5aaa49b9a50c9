namespace alnevan.environment
{
    /// <summary>
    /// The platform stages a client can connect to; <see cref="EnvironmentEndPoints"/> maps each to its hosts.
    /// </summary>
    public enum Environment
    {
        BETA,
        CBRESANDBOX,
        CLARKSTAGING,
        DEV,
        LOCAL,
        QA,
        SUPPORT,
        HUB,
        PARTNERS,
        DEMO,
        HANI,
        LUNA,
        QAR,
        SANDBOX,
        TESTDRIVE,
        ALPHA,
        BRAVO,
        CHARLIE,
        DELTA,
        ECHO,
        FOXTROT,
        GOLF,
        HOTEL,
        INDIA,
        JULIETT,
        KILO,
        LIMA,
        MIKE,
        NOVEMBER,
        OSCAR,
        PAPA,
        QUEBEC,
        ROMEO,
        SIERRA,
        TANGO,
        UNIFORM,
        VICTOR,
        WHISKY,
        XRAY,
        YANKEE,
        ZULU
    }
}
