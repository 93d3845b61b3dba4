namespace SERP.BaseContact.Business.ResPartners
{
    /// <summary>
    /// Đối tác
    /// ResPartner service
    /// </summary>
    public class ResPartnerService : IResPartnerService
    {
    }
}
