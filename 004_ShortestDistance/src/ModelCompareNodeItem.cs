namespace ShortestDistance
{
	/// <summary>
	/// A node in a compare set: its permanent id and the colour it had before it was highlighted.
	/// </summary>
	public class ModelCompareNodeItem
	{
		public string name;
		public string guidID;
		public int elementID;
		public float extColorRed;
		public float extColorGreen;
		public float extColorBlue;

		public ModelCompareNodeItem(string name, string guidID, int elementID, float red, float green, float blue)
		{
			this.name = name;
			this.guidID = guidID;
			this.elementID = elementID;
			extColorRed = red;
			extColorGreen = green;
			extColorBlue = blue;
		}

		/// <summary>
		/// The list text, also the key that refuses a node already in either set: the name with the
		/// permanent id, so that two instances or two surfaces of one part stay apart.
		/// </summary>
		public override string ToString()
		{
			return name + " {" + guidID.Trim('{', '}') + (elementID > 0 ? ":" + elementID : "") + "}";
		}
	}
}
