// Plain stand-in for templateadd.exe, a companion program that DraroNo's テンプレートバックアップ copies
// together with the setup files. The real program is not part of this project; this one only says so.
namespace templateadd
{
	public class TemplateAdd
	{
		public static void Main(string[] args)
		{
			System.Console.WriteLine("templateadd: stand-in (the real templateadd.exe is not part of this project).");
		}
	}
}
