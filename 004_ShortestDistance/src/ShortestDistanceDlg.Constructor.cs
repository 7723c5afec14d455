using System.Windows.Forms;
using Pellenix.XView3D;

namespace ShortestDistance
{
	public partial class ShortestDistanceDlg
	{
		#region Constructor

		/// <summary>
		/// The dialog on a 3D view. The selection modes come from the settings, which the dialog
		/// updates as the user changes them.
		/// </summary>
		public ShortestDistanceDlg(XView xview, AnalyzeSettings settings)
		{
			InitializeComponent();

			currentXView = xview;
			analyzeSettings = settings;

			listCompareSet1.SmallImageList = CreateImageList();
			listCompareSet2.SmallImageList = listCompareSet1.SmallImageList;

			FromSettingsToUI();
			selectSet = SelectSetType.SelectSet_None;

			currentXView.Pick += currentXV_Pick;
			currentXView.HilightedPart += currentXV_HilightedPart;
		}

		#endregion

		/// <summary>
		/// Closing ends any picking and stops listening to the 3D view.
		/// </summary>
		private void ShortestDistanceDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			currentXView.PickingType("NONE");
			currentXView.Pick -= currentXV_Pick;
			currentXView.HilightedPart -= currentXV_HilightedPart;
		}
	}
}
