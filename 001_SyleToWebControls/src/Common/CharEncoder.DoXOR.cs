using System;

namespace SyleTo.WebControls.Common
{
	public partial class CharEncoder
	{
		/// <summary>
		/// The licence-key step of GetEncodedFile.
		/// </summary>
		private string DoXOR(string Source, string Mask)
		{
			// Licence keys are not decoded in this build, so a licence file falls back to the free part.
			throw new NotSupportedException();
		}
	}
}
