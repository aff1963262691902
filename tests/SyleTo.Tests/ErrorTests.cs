/*
 * Checks that Error.RaiseError throws a plain Exception whose message gathers the custom text, the
 * component's Text property, the outer and inner exception messages, and a call trace that names
 * the calling test method.
 */
using System;
using System.Web.UI.WebControls;
using SyleTo.Include.Installation;
using Xunit;

namespace SyleTo.Tests
{
	public class ErrorTests
	{
		[Fact]
		public void RaiseErrorThrowsTheFullReport()
		{
			var exception = new InvalidOperationException("outer failure", new ArgumentException("inner failure"));
			var component = new Label { Text = "label text" };

			var report = Assert.Throws<Exception>(() => Error.RaiseError(exception, Error.GetParentMethod(), "custom message", component)).Message;

			Assert.Contains("custom message", report);
			Assert.Contains("Text=label text", report);
			Assert.Contains("outer failure", report);
			Assert.Contains("inner failure", report);
			Assert.Contains("Methods call trace:", report);
			Assert.Contains("RaiseErrorThrowsTheFullReport", report);
		}
	}
}
