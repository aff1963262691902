/*
 * Checks that CharEncoder.GetTxtResource falls back to the free stylesheet when the licence file
 * is absent, a broken fragment, an element without a key, or holds a key that is not decoded. Each
 * of these cases must leave its own Status value. The expected password is worked out by calling
 * GalsaBex's non-public CRC method by reflection on its assembly's product name.
 */
using System.IO;
using System.Reflection;
using SyleTo.WebControls;
using SyleTo.WebControls.Common;
using Xunit;

namespace SyleTo.Tests
{
	public class CharEncoderTests
	{
		// The free-part password as GalsaBex works it out: the CRC of its product info.
		static string FreePassword()
		{
			var assembly = typeof(GalsaBex).Assembly;
			string product = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
			// The method is non-public, so it is found by reflection. The string passed must be
			// the one the comment above describes, with the bold tags and the trailing space, or
			// the password will not match.
			var crc = typeof(GalsaBex).GetMethod("ComputeCrc16", BindingFlags.NonPublic | BindingFlags.Instance);
			return (string)crc.Invoke(new GalsaBex(), new object[] { "<b>" + product + "</b> " });
		}

		[Theory]
		[InlineData(null, 3)]
		[InlineData("<license key=", 4)]
		[InlineData("<license/>", 5)]
		[InlineData("<license key=\"ABCDE-FGHIJ-KLMNO-PQRST-UVWXY\"/>", 8)]
		public void WithoutAWorkingLicenceTheFreeStylesheetIsRead(string licenceFile, int status)
		{
			// A fresh random temp folder for each case keeps a licence file written by one case
			// from being read by another.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			if (licenceFile != null)
				File.WriteAllText(Path.Combine(dir, "Nav_Lic.xml"), licenceFile);
			var resource = new SyleTo.WebControls.Common.Resource();
			resource.DefaultNamespace = "SyleTo.WebControls";
			var encoder = new CharEncoder();
			encoder.Resource = resource;
			encoder.ResourceFileDir = dir;

			string stylesheet = encoder.GetTxtResource("Processing.xsl", "ProcessingFree.xsl", "Nav_Lic.xml", FreePassword());

			Assert.Equal(status, encoder.Status);
			Assert.True(encoder.IsCharEncoded);
			Assert.Contains("<xsl:template match=\"item\">", stylesheet);
			Directory.Delete(dir, true);
		}
	}
}
