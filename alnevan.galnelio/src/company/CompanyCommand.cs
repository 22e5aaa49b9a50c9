/*
 * Company commands, in which None is zero and so is the unset value.
 */
namespace alnevan.galnelio.company
{
    public enum CompanyCommand
    {
        None,
        AddCompany,
        MatchCompanies,
        UnMatchCompanies,
        AddDomainCompany,
        RemoveDomainCompany
    }
}
