/// <summary>
/// Holds a DevExpress rich-edit document field together with two file-name strings.
/// </summary>
public class FileFieldInfo
{
    public DevExpress.XtraRichEdit.API.Native.Field DocField { get; set; }
    public string FileName { get; set; }
    public string FullFileName { get; set; }
}
