namespace MagiQpdSrv
{
	/// <summary>
	/// Managed copy of one native product search result (CQpdProductSearchItem), filled by
	/// Module1.ProductSearchItemToManaged: the type id, the part class id, the short at offset 4
	/// (sm), and the code and description strings.
	/// </summary>
	public class CProductSearchItem
	{
		public short typeId { get; set; }

		public short partClassId { get; set; }

		public short sm { get; set; }

		public string code { get; set; } = "";

		public string desc { get; set; } = "";
	}

	/// <summary>
	/// A unit id as the native 16-bit id arrays hold it; Module1.Int16ArrayToUnitIds casts each
	/// value unchanged, so no members are named here.
	/// </summary>
	public enum unitId : short
	{
	}
}
