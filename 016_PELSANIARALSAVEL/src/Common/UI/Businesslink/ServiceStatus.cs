namespace PELSANIA.RALSAVEL.Common.UI.Businesslink.ViewModel
{
    /// <summary>State of a Businesslink service part (Unknow until checked).</summary>
    public enum ServiceStatus { Unknow, Active, Inactive, Failed }
}
