/*
 * Builds a plain-text error report and throws it as a new Exception. The four-argument RaiseError
 * puts a dump of a component's public property values ahead of the custom message, then hands off
 * to the three-argument RaiseError. That overload adds the exception's message, target site,
 * source, stack trace, one level of inner exception, the call chain at the point of raising and
 * the current request's query string. Each section is built inside its own try, so a failure in
 * one still leaves the others in the report.
 */
using System;
using System.Reflection;
using System.Diagnostics; //StackFrame;
using System.Web;

namespace SyleTo.Include.Installation
{
	public class Error{ 
		public Error(){}

		public static MethodBase GetParentMethod()
		{
			MethodBase objMethodBase = null; 

			try
			{
				StackTrace  objStackTrace = new StackTrace();
				// Frame 0 is this method and frame 1 its caller, so frame 2 is the caller's
				// caller; when the stack is shallower the frame can't be read and the catch leaves
				// null.
				objMethodBase = objStackTrace.GetFrame(2).GetMethod();
			}
			catch{}

			return objMethodBase;
		}//GetParentMethod

		//RaiseError
		public static void RaiseError(Exception objException, MethodBase objMethodBase, string strCustomMessage, System.Object ComponenObject)
		{
			// The combined text goes on as the custom message, so the three-argument overload adds
			// its own Custom Error Message header above this whole block.
			strCustomMessage = "--------------------------------------\r\nComponent Property Values:\r\n--------------------------------------\r\n\r\n" +
				GetAllPropetyValues(ComponenObject) +
				"--------------------------------------\r\nCustom Error Message:\r\n--------------------------------------\r\n\r\n" + 
				strCustomMessage;

			RaiseError(objException, objMethodBase, strCustomMessage);
		}//RaiseError

		//RaiseError
		public static void RaiseError(Exception objException, MethodBase objMethodBase, string strCustomMessage)
		{
			string feMsg = "";

			try
			{

				// With a null exception the method returns without throwing, and the caller
				// carries on.
				if( objException == null )
					return;

				if ((strCustomMessage != null) && (strCustomMessage != ""))
					feMsg = "--------------------------------------\r\nCustom Error Message:\r\n--------------------------------------\r\n\r\n" + strCustomMessage + "\r\n\r\n";

				feMsg += "--------------------------------------\r\nException Message:\r\n--------------------------------------\r\n\r\n" + 
						objException.Message + "\r\n\r\n" +
						"--------------------------------------\r\nException's Procedure:\r\n--------------------------------------\r\n\r\n" + 
						objException.TargetSite + "\r\n\r\n" +
						"--------------------------------------\r\nException's Object:\r\n--------------------------------------\r\n\r\n" + 
						objException.Source + "\r\n\r\n";

				feMsg += "--------------------------------------\r\nStack Trace:\r\n--------------------------------------\r\n\r\n" +
					objException.StackTrace + "\r\n\r\n";

				#region InnerException
				// Print inner exception
				if (objException.InnerException != null)
				{
					Exception objInnerException = objException.InnerException;
					feMsg += "--------------------------------------\r\nInternal Message:\r\n--------------------------------------\r\n\r\n" + 
							objInnerException.Message + "\r\n\r\n" + 
							"--------------------------------------\r\nInternal Exception's Procedure:\r\n--------------------------------------\r\n\r\n" + 
							objInnerException.TargetSite + "\r\n\r\n" +
							"--------------------------------------\r\nInternal Exception's Object:\r\n--------------------------------------\r\n\r\n" + 
							objInnerException.Source+ "\r\n\r\n";
				}
				#endregion
			}
			catch
			{
			}

			#region Method call trace
			try
			{
				StackTrace objStackTrace = new StackTrace();
				string strMethodName = "";
				string strAllMethodsCall = "";
				int i;
				// Walks from the outermost frame down to frame 0, so the chain reads from the
				// entry point to RaiseError itself, e.g. "... -> Page_Load -> RaiseError".
				for (i = objStackTrace.FrameCount - 1; 0 <= i; i--)
				{
					try
					{
						StackFrame frame = objStackTrace.GetFrame(i);
						strMethodName = frame.GetMethod().Name;
						if (strAllMethodsCall != "")
							strAllMethodsCall = strAllMethodsCall + " ->\r\n";
						strAllMethodsCall = strAllMethodsCall + strMethodName;
					}
					catch
					{
					}
				}//for
				
				if (strAllMethodsCall != "")
					feMsg = feMsg + "--------------------------------------\r\nMethods call trace:\r\n--------------------------------------\r\n\r\n" + strAllMethodsCall + "\r\n\r\n";
			}
			catch
			{
			}
			#endregion

			#region QueryString parameters
			try 
			{
				HttpContext context = HttpContext.Current;

				string qsParameters="";
				// Outside a request HttpContext.Current is null; the resulting exception is caught
				// and this section is left out.
				qsParameters=context.Request.QueryString.ToString();
				feMsg=feMsg + "--------------------------------------\r\nQuery String parameters:\r\n--------------------------------------\r\n\r\n" + qsParameters + "\r\n\r\n"; 
			}
			catch {}
			#endregion

			// Reached for every non-null exception; only the text of the original exception is
			// carried, not the exception object itself.
			throw new Exception(feMsg);
		}//RaiseError

		//GetAllPropetyValues
		private static string GetAllPropetyValues(object ComponentInstance) 
		{
			string strAllPropValues = "";
			try
			{
				// Reads each public property in turn; one whose getter throws or that needs index
				// arguments is skipped, and a null instance yields just the closing line break.
				PropertyInfo[] objProps = ComponentInstance.GetType().GetProperties();
				foreach( PropertyInfo objProp in objProps )
				{
					try
					{
						strAllPropValues = strAllPropValues + objProp.Name + "=" + 
							Convert.ToString(objProp.GetValue(ComponentInstance,null)) +
							"\r\n";
					}
					catch{}
				}
			}
			catch{}
			return strAllPropValues + "\r\n";
		}//GetAllPropetyValues

		//DoException
		public static void DoException()
		{
			// Throws unconditionally, so the method never returns normally.
			throw new Exception("Customly defined Exception (for debug purposes).");
		}//DoException

	}//class Error
}
