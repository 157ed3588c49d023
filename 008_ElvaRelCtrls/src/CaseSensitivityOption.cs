namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Represents the possible option states for the case sensitivity combo box.
    /// </summary>
    public enum CaseSensitivityOption
    {
        /// <summary>
        /// CaseNotSet is the zero default, meaning neither choice was made.
        /// </summary>
        CaseNotSet = 0,
        CaseDisabled,
        CaseEnabled
    }
}
