/*
 * Drives MovableController by raising mouse events directly on a MousePanel, covering dragging,
 * corner resizing, hover cursors, Attach, Detach and argument checks. Mouse points are measured
 * against the 100 by 80 panel that AttachedPanel places at (100, 100).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelriNo.Forms;
using Xunit;

namespace WelriNo.Forms.Tests
{
	public class MovableControllerTests
	{
		/// <summary> A panel whose mouse events the test raises, as the user's mouse would. </summary>
		class MousePanel : Panel
		{
			public void Down( int x, int y )
			{
				this.OnMouseDown( new MouseEventArgs( MouseButtons.Left, 1, x, y, 0 ) );
			}

			public void MoveTo( int x, int y )
			{
				// Moves carry no button, so whether a move drags rests on state the controller
				// kept from Down.
				this.OnMouseMove( new MouseEventArgs( MouseButtons.None, 0, x, y, 0 ) );
			}

			public void Up( int x, int y )
			{
				this.OnMouseUp( new MouseEventArgs( MouseButtons.Left, 1, x, y, 0 ) );
			}
		}

		MousePanel AttachedPanel( MovableController aController )
		{
			MousePanel panel = new MousePanel();
			panel.SetBounds( 100, 100, 100, 80 );
			aController.Attach( panel );
			return panel;
		}

		[Fact]
		public void DraggingTheInsideMovesTheControlUntilMouseUp()
		{
			MousePanel panel = this.AttachedPanel( new MovableController() );

			panel.Down( 50, 40 );
			panel.MoveTo( 57, 35 );
			// Moving from (50, 40) to (57, 35) shifts the panel by (7, -5), giving 107 and 95.
			Assert.Equal( new Point( 107, 95 ), panel.Location );
			Assert.Equal( new Size( 100, 80 ), panel.Size );

			panel.Up( 57, 35 );
			panel.MoveTo( 80, 70 );
			Assert.Equal( new Point( 107, 95 ), panel.Location );
		}

		[Fact]
		public void DraggingACornerResizesDownToMinimumSizeKeepingTheOppositeEdges()
		{
			MovableController controller = new MovableController();
			MousePanel panel = this.AttachedPanel( controller );

			// (98, 78) lies 2 pixels inside the bottom-right corner, so moving by (20, 15) gives
			// 120 by 95.
			panel.Down( 98, 78 );
			panel.MoveTo( 118, 93 );
			panel.Up( 118, 93 );
			Assert.Equal( new Rectangle( 100, 100, 120, 95 ), panel.Bounds );

			// Dragging the top-left corner by (108, 88) would leave 12 by 7, so the size stops at
			// MinimumSize while the right and bottom edges stay fixed.
			panel.Down( 2, 2 );
			panel.MoveTo( 110, 90 );
			Assert.Equal( controller.MinimumSize, panel.Size );
			Assert.Equal( 220, panel.Right );
			Assert.Equal( 195, panel.Bottom );
		}

		[Fact]
		public void HoveringShowsTheCursorOfThePlace()
		{
			MousePanel panel = this.AttachedPanel( new MovableController() );

			panel.MoveTo( 50, 40 );
			Assert.Equal( Cursors.SizeAll, panel.Cursor );
			// x = 97 sits 3 pixels inside the right edge at mid-height.
			panel.MoveTo( 97, 40 );
			Assert.Equal( Cursors.SizeWE, panel.Cursor );
			panel.MoveTo( 97, 77 );
			Assert.Equal( Cursors.SizeNWSE, panel.Cursor );
		}

		[Fact]
		public void AttachGrowsASmallControlAndDetachEndsDragging()
		{
			MovableController controller = new MovableController();
			MousePanel panel = new MousePanel();
			panel.SetBounds( 100, 100, 10, 10 );

			controller.Attach( panel );
			Assert.Equal( controller.MinimumSize, panel.Size );

			panel.MoveTo( 15, 15 );
			controller.Detach( panel );
			Assert.Equal( Cursors.Default, panel.Cursor );

			panel.Down( 15, 15 );
			panel.MoveTo( 25, 25 );
			// Unchanged 30 by 30 bounds show that Detach ended dragging and that MinimumSize is 30
			// by 30.
			Assert.Equal( new Rectangle( 100, 100, 30, 30 ), panel.Bounds );
		}

		[Fact]
		public void BadValuesAreRefused()
		{
			MovableController controller = new MovableController();

			Assert.Throws<ArgumentOutOfRangeException>( () => controller.MinimumSize = new Size( 29, 100 ) );
			Assert.Throws<ArgumentOutOfRangeException>( () => controller.MinimumSize = new Size( 100, 29 ) );
			Assert.Throws<ArgumentOutOfRangeException>( () => controller.ResizingBorderWidth = 0 );
			Assert.Throws<ArgumentNullException>( () => controller.Attach( null ) );
			Assert.Throws<ArgumentNullException>( () => controller.Detach( null ) );
		}
	}
}
