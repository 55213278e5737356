namespace AssemblyCSharp
{
	public class Constant
	{
		// App42 storage database holding the game's collections
		public string dbName = "ZALSARIO";
	}
}
