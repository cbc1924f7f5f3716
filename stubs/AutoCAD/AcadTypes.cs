// Plain declarations of the AutoCAD COM types that the interfaces in 002_AutoCAD/src/AutoCAD use
// and no file declares. AutoCAD is the host application and is not rebuilt here: these carry only
// what those interfaces need to compile.
namespace AutoCAD
{
	public interface IAcadObject
	{
	}

	public interface IAcadEntity : IAcadObject
	{
	}

	public interface AcadEntity : IAcadEntity
	{
	}

	public enum AcSelect
	{
	}
}
