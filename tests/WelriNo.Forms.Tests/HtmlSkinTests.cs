/*
 * Tests HtmlSkin.Run with a LoadingBrowser that raises DocumentCompleted by hand and a
 * RecordingSkin that counts Ewb_DocumentCompleted calls and keeps the last URL. Run must dock the
 * skin and browser to fill and make the skin the browser's parent. It must also send each
 * completed page to the override once, even when Run is called twice.
 */
using System;
using System.Windows.Forms;
using WelriNo.Forms;
using Xunit;

namespace WelriNo.Forms.Tests
{
	public class HtmlSkinTests
	{
		/// <summary> Stands in for the browser engine, which Mono lacks, by raising DocumentCompleted. </summary>
		class LoadingBrowser : EWebBrowser
		{
			public void Complete( Uri aUrl )
			{
				this.OnDocumentCompleted( new WebBrowserDocumentCompletedEventArgs( aUrl ) );
			}
		}

		class RecordingSkin : HtmlSkin
		{
			public int Calls;
			public Uri Url;

			public override void Ewb_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e )
			{
				this.Calls++;
				this.Url = e.Url;
			}
		}

		[Fact]
		public void RunHostsTheBrowserAndCallsTheOverrideWhenAPageHasLoaded()
		{
			RecordingSkin skin = new RecordingSkin();
			LoadingBrowser browser = new LoadingBrowser();

			skin.Run( browser );
			Assert.Equal( DockStyle.Fill, skin.Dock );
			Assert.Equal( DockStyle.Fill, browser.Dock );
			Assert.Same( skin, browser.Parent );

			Uri url = new Uri( "about:blank" );
			browser.Complete( url );
			Assert.Equal( 1, skin.Calls );
			Assert.Equal( url, skin.Url );
		}

		[Fact]
		public void RunTwiceCallsTheOverrideOnceAPage()
		{
			RecordingSkin skin = new RecordingSkin();
			LoadingBrowser browser = new LoadingBrowser();

			skin.Run( browser );
			// A second Run on the same browser must not route DocumentCompleted to the skin again,
			// or the count below would exceed 1.
			skin.Run( browser );
			browser.Complete( new Uri( "about:blank" ) );
			Assert.Equal( 1, skin.Calls );
		}
	}
}
