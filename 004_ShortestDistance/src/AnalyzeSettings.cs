namespace ShortestDistance
{
	/// <summary>What a pick adds to a compare set: the whole part (or assembly), or the surface picked.</summary>
	public enum SelectItemType { typeSelectParts, typeSelectSurfaces };

	/// <summary>Which compare set the picks go to; None while nothing is being picked.</summary>
	public enum SelectSetType { SelectSet_None, SelectSet_1, SelectSet_2 };

	/// <summary>
	/// The selection mode of each compare set, kept by the opener of the dialog between openings.
	/// </summary>
	public class AnalyzeSettings
	{
		public SelectItemType typeSelParts_Set1 = SelectItemType.typeSelectParts;
		public SelectItemType typeSelParts_Set2 = SelectItemType.typeSelectParts;
	}
}
