namespace alnevan.galnelio.domain
{
    /// <summary>
    /// A profile the user can take in a domain, with the labels it shows.
    /// </summary>
    public class DomainProfile
    {
        public DomainProfileKey Key { get; set; }

        public string Label { get; set; }

        public string ContactLabel { get; set; }

        public string CompanyLabel { get; set; }

        public bool IsDefault { get; set; }
    }
}
