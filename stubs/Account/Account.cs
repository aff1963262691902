// Stand-in for the account of the production web site (its sign-in service), which is not part of
// this project. It is built into the SyleTo assembly, where UC_Main loads it by name.
using System.Web;

namespace SyleTo.WebSite.Account
{
	public class Account
	{
		bool _IsAuthenticated = false;

		/// <summary>
		/// Reads whether the current request is signed in.
		/// </summary>
		public void Authenticate()
		{
			_IsAuthenticated = HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated;
		}

		public bool IsAuthenticated
		{
			get { return _IsAuthenticated; }
		}
	}
}
