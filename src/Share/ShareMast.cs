namespace Share
{
    /// <summary>The share account master: ShareBase under the name its callers use (VoucherShare, ShareBase.fillNominee).</summary>
    public class ShareMast : ShareBase
    {
    }
}
