using System.Net;

namespace SyleTo.Include.Installation
{
	/// <summary>
	/// A certificate policy that trusts the server only when its certificate passed validation.
	/// </summary>
	public class TrustCertPolicy : ICertificatePolicy
	{

		public TrustCertPolicy()
		{
		}
    
		/// <summary>
		/// Accepts the certificate only when the reported problem code is zero.
		/// </summary>
		public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, WebRequest req, int problem)
		{
			return problem == 0;
		}
	}//class TrustCertPolicy
}
