namespace ClientAppGUI
{
    /// <summary>
    /// A combo box entry: shows Text, carries Value.
    /// </summary>
    class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
