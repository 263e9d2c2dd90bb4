// Stand-in for Internet Explorer's ActiveX browser control (AxSHDocVw, SHDocVw, mshtml), which
// can't run under Mono. It holds only the members that frmMain uses. The control is a read-only
// text box showing the HTML of the current document's body as plain text, and printing writes
// that text to standard output in place of a printer.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6
	}


	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DONTPROMPTUSER = 2
	}
}


namespace mshtml
{
	/// <summary>
	/// A page that the browser has navigated to. Its body is empty when it is made.
	/// </summary>
	public class HTMLDocument
	{
		private HTMLBody theBody;

		public HTMLDocument(TextBox theView)
		{
			theBody = new HTMLBody(theView);
			theBody.innerHTML = "";
		}

		public HTMLBody body
		{
			get { return theBody; }
		}
	}


	/// <summary>
	/// The body's HTML is the text that the browser control shows.
	/// </summary>
	public class HTMLBody
	{
		private TextBox view;

		public HTMLBody(TextBox theView)
		{
			view = theView;
		}

		public string innerHTML
		{
			get { return view.Text; }
			set { view.Text = value; }
		}
	}
}


namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_StatusTextChangeEventHandler(object sender, DWebBrowserEvents2_StatusTextChangeEvent e);


	public class DWebBrowserEvents2_StatusTextChangeEvent
	{
		public string text;

		public DWebBrowserEvents2_StatusTextChangeEvent(string theText)
		{
			text = theText;
		}
	}


	/// <summary>
	/// The browser control, laid out by the form like any other control.
	/// </summary>
	public class AxWebBrowser : TextBox, ISupportInitialize
	{
		private mshtml.HTMLDocument document = null;

		public event DWebBrowserEvents2_StatusTextChangeEventHandler StatusTextChange;

		public AxWebBrowser()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Vertical;
		}

		public AxHost.State OcxState { get; set; }

		/// <summary>
		/// Null until the first Navigate.
		/// </summary>
		public object Document
		{
			get { return document; }
		}

		public void BeginInit()
		{
			return;
		}

		public void EndInit()
		{
			return;
		}

		/// <summary>
		/// Opens a new, empty document and reports the URL as the status text.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			document = new mshtml.HTMLDocument(this);
			if (StatusTextChange != null)
			{
				StatusTextChange(this, new DWebBrowserEvents2_StatusTextChangeEvent(URL));
			}

			return;
		}

		/// <summary>
		/// Printing writes the shown document to standard output.
		/// </summary>
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			if (cmdID == SHDocVw.OLECMDID.OLECMDID_PRINT)
			{
				Console.WriteLine(Text);
			}

			return;
		}
	}
}
