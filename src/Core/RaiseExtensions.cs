using AssemblyCSharp;
using zalsario;

namespace UtilitiesExtensions
{
	public static class RaiseExtensions
	{
		public static void Raise(this OnHideEvent e) { if (e != null) e(); }
		public static void Raise(this OnDisplayItemEvent e) { if (e != null) e(); }
	}
}

namespace Extensions
{
	public static class RaiseExtensions
	{
		public static void Raise(this UpdateUI e) { if (e != null) e(); }
	}
}

namespace App42CallbackExtensions
{
	public static class RaiseExtensions
	{
		public static void Raise(this NetworkingHandlerRes e, int code, object data) { if (e != null) e(code, data); }
		public static void Raise(this NetworkingUserCallback.ResultHandler e, string result, object data) { if (e != null) e(result, data); }
		public static void Raise(this NetworkingUploadCallback.ResultHandler e, string result, object data) { if (e != null) e(result, data); }
	}
}
