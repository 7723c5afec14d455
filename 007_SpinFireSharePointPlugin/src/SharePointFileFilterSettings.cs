namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// SharePoint file filter settings.
    /// </summary>
    public class SharePointFileFilterSettings
    {
		/// <summary>
		/// The filter.
		/// </summary>
        public string originalFilter;
		/// <summary>
        /// is it effect or not.
		/// </summary>
        public bool isChecked;
        public bool canDelete;
    }
}
