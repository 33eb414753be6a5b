/*
 * Opens a demo window where a check box attaches two coloured panels to one shared
 * MovableController or detaches them, and a bordered area hosts a ConsoleSkin around an
 * EWebBrowser given inline HTML. The check box handler captures the panels array, so each change
 * of state applies to both panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelriNo.Forms;

namespace WelriNo.Forms.Example
{
	/// <summary> A skin that writes the address of each loaded page to the console. </summary>
	class ConsoleSkin : HtmlSkin
	{
		public override void Ewb_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e )
		{
			Console.WriteLine( "document completed: " + e.Url );
		}
	}

	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "WelriNo.Forms example";
			form.ClientSize = new Size( 640, 480 );

			MovableController controller = new MovableController();
			Panel red = new Panel();
			red.BackColor = Color.IndianRed;
			red.SetBounds( 20, 50, 160, 100 );
			// Smaller than the controller's MinimumSize: Attach grows it.
			Panel blue = new Panel();
			blue.BackColor = Color.SteelBlue;
			blue.SetBounds( 240, 50, 20, 20 );
			Control[] panels = new Control[] { red, blue };

			CheckBox movable = new CheckBox();
			movable.Text = "Movable";
			movable.Location = new Point( 20, 15 );
			movable.CheckedChanged += delegate( object sender, EventArgs e )
			{
				foreach ( Control panel in panels )
				{
					if ( movable.Checked )
					{
						controller.Attach( panel );
					}
					else
					{
						controller.Detach( panel );
					}
				}
			};
			// This is set after the handler is added because changing Checked from false to true
			// raises CheckedChanged, so both panels start attached.
			movable.Checked = true;

			Panel skinArea = new Panel();
			skinArea.BorderStyle = BorderStyle.FixedSingle;
			skinArea.SetBounds( 20, 260, 600, 200 );
			ConsoleSkin skin = new ConsoleSkin();
			skinArea.Controls.Add( skin );
			EWebBrowser browser = new EWebBrowser();
			// Run docks the skin and browser to fill the area and makes the skin the browser's
			// parent, as HtmlSkinTests asserts.
			skin.Run( browser );
			browser.DocumentText = "<html><body><h1>HtmlSkin</h1><p>A page shown in the skin.</p></body></html>";

			form.Controls.Add( movable );
			form.Controls.Add( red );
			form.Controls.Add( blue );
			form.Controls.Add( skinArea );
			Application.Run( form );
		}
	}
}
