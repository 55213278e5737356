// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types (the library isn't here): keeps the crypto keys the game sets.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt { public static int cryptoKey; public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; } }
	public struct ObscuredLong { public static long cryptoKey; public static void SetNewCryptoKey(long newKey) { cryptoKey = newKey; } }
	public struct ObscuredUInt { public static uint cryptoKey; public static void SetNewCryptoKey(uint newKey) { cryptoKey = newKey; } }
	public struct ObscuredULong { public static ulong cryptoKey; public static void SetNewCryptoKey(ulong newKey) { cryptoKey = newKey; } }
	public struct ObscuredShort { public static short cryptoKey; public static void SetNewCryptoKey(short newKey) { cryptoKey = newKey; } }
	public struct ObscuredUShort { public static ushort cryptoKey; public static void SetNewCryptoKey(ushort newKey) { cryptoKey = newKey; } }
	public struct ObscuredSByte { public static sbyte cryptoKey; public static void SetNewCryptoKey(sbyte newKey) { cryptoKey = newKey; } }
	public struct ObscuredString { public static string cryptoKey; public static void SetNewCryptoKey(string newKey) { cryptoKey = newKey; } }
	public struct ObscuredQuaternion { public static int cryptoKey; public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; } }
	public struct ObscuredVector2 { public static int cryptoKey; public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; } }
	public struct ObscuredVector3 { public static int cryptoKey; public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; } }
}
