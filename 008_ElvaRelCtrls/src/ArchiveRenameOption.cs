namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Represents the possible option states of the Enable Rename combo box.
    /// </summary>
    public enum ArchiveRenameOption
    {
        /// <summary>
        /// Zero-based states; Enabled is the default value.
        /// </summary>
        Enabled = 0,
        Disabled,
        DisabledSelectable,
        ForcedEnabled
    }
}
