namespace QUANETIX.FT.App
{
    /// <summary>What the 唱标附件 row asks ProjectInfoFrm to do with the file.</summary>
    public enum AttachmentEventEnum
    {
        Upload,
        Download,
        Delete,
    }
}
