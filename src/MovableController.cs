using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WelriNo.Forms
{
	/// <summary>
	/// FormešŠŸ·ķ¤¬ĒÆŗ®ļŽŗšķ§ĢęŪđŋÉÄÜĖŊŧóĩäļÄ“įĩÄŨéž°ÆĢÎŋØÆ÷ĢĐ
	/// AttachķÅļÉƒûĩÄÁÅ^Ŧō·ŋęĒrsŋØÆ÷ĢŽŨÔĖåÃĮÔÚķÅŋØÒÆÓïŧōŨÝęŪ
	/// ĨÆĨóĨũĨåĐ[ŋØÒÆôšĄŐĨŅĨ]ÆĢô[ŋØŨ°NPÆĢ]ÖŽļęĩÄĨïĨÆŨ÷ļęŠô”ķÅļÉƒû
	/// ÆĖåRÕ|ķÅļÉƒûŅSĩÄĨÆĨóĨũĨåĐ[ęĒ ryĨÆĨóĨũĨåĐ[ryĨÆĨóĨũĨåĐ[,ĨÆĨóĨũĨåĐ[x,ĨÆĨóĨũĨåĐ[xÆÍÆĢļęĩÄĨïĨÆŨ÷
	/// ”rŽĖåŋØÚķåÎāŌ@ĨïĨÆŨ÷·ŋęĒrŨ÷ļęĶtŨ÷ļęĩÄ·ŋ”Ü
	/// </summary>
	public class MovableController
	{
		public MovableController()
		{
		}

		/// <summary> AttachķÅļÉƒûĩÄĨÁĨïĨŨĨÉ </summary>
		ArrayList _attachedControls = new ArrayList();
		/// <summary> ĨÆĨóĨũĨåĐ[ęĒĩÄŨ÷Üŧę¯ŨôŨĩęGļęŠô falseĢÁ, </summary>
		bool _isDraggingForMove = false;
		/// <summary> ĨÆĨóĨũĨåĐ[ęĒĩÄŨ÷Üŧę¯ŨôŨĩęGļęŠô falseĢÁ, </summary>
		bool _isDraggingForResizing = false;
		Size _minimumSize = new Size( 30, 30 );
		int _resizingBorderWidth = 10;
		Control _control;
		Point _controlBeforeLocation;
		Size _controlBeforeSize;
		Point _cursorBeforeLocation;
		LocationKind _draggingKind;

		/// <summary> AttachķÅļÉƒûĩÄĨÁĨïĨŨĨÉ </summary>
		ArrayList AttachedControls
		{
			get
			{
				return this._attachedControls;
			}
		}

		/// <summary> MouseDownĶÉķ”ķÉĩÄŨĩęGļęŠôŋØÆ÷ </summary>
		Control Control
		{
			get
			{
				return this._control;
			}
			set
			{
				if ( value == null )
				{
					throw new System.ArgumentNullException( "null 偱偡丅" );
				}
				this._control = value;
			}
		}

		/// <summary> MouseDownĶÉķ”ĢŽŋØÆ÷ĩÄLocationÔŠķÅŌÆÓïĘ°ĩÄŨĩ </summary>
		Point ControlBeforeLocation
		{
			get
			{
				return this._controlBeforeLocation;
			}
			set
			{
#if DEBUG
				Debug.WriteLine( "ControlBeforeLocation set:" );
				Debug.WriteLine( "    X:" + value.X.ToString() );
				Debug.WriteLine( "    Y:" + value.Y.ToString() );
#endif
				this._controlBeforeLocation = value;
			}
		}

		/// <summary> MouseDownĶÉķ”ĢŽŋØÆ÷ĩÄSizeÔŠķÅŌÆÓïĘ°ĩÄŨĩ </summary>
		Size ControlBeforeSize
		{
			get
			{
				return this._controlBeforeSize;
			}
			set
			{
#if DEBUG
				Debug.WriteLine( "ControlBeforeSize set:" );
				Debug.WriteLine( "    Width : " + value.Width.ToString() );
				Debug.WriteLine( "    Height: " + value.Height.ToString() );
#endif
				this._controlBeforeSize = value;
			}
		}

		/// <summary> MouseDownĶÉķ”ĢŽĢŽ»ōĩÄLocationŨĩ </summary>
		Point CursorBeforeLocation
		{
			get
			{
				return this._cursorBeforeLocation;
			}
			set
			{
#if DEBUG
				Debug.WriteLine( "CursorBeforeLocation set:" );
				Debug.WriteLine( "    X: " + value.X.ToString() );
				Debug.WriteLine( "    Y: " + value.Y.ToString() );
#endif
				this._cursorBeforeLocation = value;
			}
		}

		/// <summary> MouseDownĶÉķ”ÖÐ¶ĻĩÅŌÆÓïę”ĢŽĢŽŋØÆ÷ĩÄLocationKind </summary>
		LocationKind DraggingKind
		{
			get
			{
				return this._draggingKind;
			}
			set
			{
				this._draggingKind = value;
			}
		}

		/// <summary> ĨÆĨóĨũĨåĐ[ęĒĩÄŨ÷Üŧę¯ŨôŨĩęGļęŠô falseĢÁ, </summary>
		bool IsDraggingForMove
		{
			get
			{
				return this._isDraggingForMove;
			}
			set
			{
#if DEBUG
				Debug.WriteLine( "IsDraggingForMove set: " + value.ToString() );
#endif
				this._isDraggingForMove = value;
			}
		}


		/// <summary> ĨÆĨóĨũĨåĐ[ęĒĩÄŨ÷Üŧę¯ŨôŨĩęGļęŠô falseĢÁ, </summary>
		bool IsDraggingForResizing
		{
			get
			{
				return this._isDraggingForResizing;
			}
			set
			{
#if DEBUG
				Debug.WriteLine( "IsDraggingForResizing set: " + value.ToString() );
#endif
				this._isDraggingForResizing = value;
			}
		}

		/// <summary> ŋØÆ÷ĩÄ×îŨÐger </summary>
		public Size MinimumSize
		{
			get
			{
				return this._minimumSize;
			}
			set
			{
				if ( value.Height < this.ResizingBorderWidth * 3 )
				{
					throw new ArgumentOutOfRangeException( "Height 属性未到 ResizingBorderWidth 的 3 倍" );
				}
				if ( value.Width < this.ResizingBorderWidth * 3 )
				{
					throw new ArgumentOutOfRangeException( "Width 属性未到 ResizingBorderWidth 的 3 倍" );
				}
				this._minimumSize = value;
			}
		}

		/// <summary> ęĒrsŋØÆ÷ĩÄēŨã”ger </summary>
		public int ResizingBorderWidth
		{
			get
			{
				return this._resizingBorderWidth;
			}
			set
			{
				if ( value <= 0 )
				{
					throw new ArgumentOutOfRangeException( "小于0" );
				}
				this._resizingBorderWidth = value;
			}
		}

		/// <summary> ߝōŨ¢ÜłÕ{ßÔ”Õ{ķÅŧōήŨ÷ </summary>
		public void Attach( Control anAttachingControl )
		{
			if ( anAttachingControl == null )
			{
				throw new System.ArgumentNullException( "null" );
			}

			if ( this.IsUnderMinimumSize( anAttachingControl.Size ) )
			{
				if ( anAttachingControl.Size.Height < this.MinimumSize.Height )
				{
					anAttachingControl.Size = new Size( anAttachingControl.Width, this.MinimumSize.Height );
				}
				if ( anAttachingControl.Size.Width < this.MinimumSize.Width )
				{
					anAttachingControl.Size = new Size( this.MinimumSize.Width, anAttachingControl.Height );
				}
			}

			if ( !this.AttachedControls.Contains( anAttachingControl ) )
			{
				this.AttachedControls.Add( anAttachingControl );
				this.AttachControlEvent( anAttachingControl );
			}
		}

		/// <summary> Ž_ęšŋØÆ÷ĩÄďŧęĒW¥ė‰Š </summary>
		private void AttachControlEvent( Control aTargetControl )
		{
			aTargetControl.MouseDown += new MouseEventHandler( AttachedControl_MouseDown );
			aTargetControl.MouseMove += new MouseEventHandler( AttachedControl_MouseMove );
			aTargetControl.MouseUp += new MouseEventHandler( AttachedControl_MouseUp );
			aTargetControl.Paint += new PaintEventHandler( AttachedControl_Paint );
		}

		/// <summary> ×ŅAttachķÅļÉƒûĩÄĨŗĐ[ękĨÁĨŧĨ÷rk¯šp </summary>
		private void AttachedControl_MouseDown( object sender, MouseEventArgs e )
		{
			Control = (Control)sender;
			CursorBeforeLocation = new Point( e.X, e.Y );
			ControlBeforeSize = Control.Size;
			ControlBeforeLocation= Control.Location;

			DraggingKind = GetLocationKind( new Point( e.X, e.Y ) );

			if ( DraggingKind == LocationKind.Inner )
			{
				IsDraggingForMove = true;
			}
			else
			{
				IsDraggingForResizing = true;
			}
		}

		/// <summary> ×ŅAttachķÅļÉƒûĩÄĨŗĐ[ĨēĨåĨÉÚ[ĨŧĨ÷rk¯šp </summary>
		private void AttachedControl_MouseMove( object sender, MouseEventArgs e )
		{
			Control = (Control)sender;
			Point currentPoint = new Point( e.X, e.Y );
			LocationKind currentLocationKind = GetLocationKind( currentPoint );

			if ( !IsDraggingForMove && !IsDraggingForResizing )
			{
				SetupCursor( currentLocationKind );
			}

			if ( IsDraggingForResizing )
			{
				ResizeControl( currentPoint );
			}
			else if ( IsDraggingForMove )
			{
				MoveControl( currentPoint );
			}
		}

		/// <summary> ×ŅAttachķÅļÉƒûĩÄĨŗĐ[Ąģ­ĄũĨēĨåĨÉÚ[Ķį°lk¯šp </summary>
		private void AttachedControl_MouseUp( object sender, MouseEventArgs e )
		{
			this.IsDraggingForResizing = false;
			this.IsDraggingForMove = false;
		}

		/// <summary> Control.Update()ŋØÆ÷¸Įšöķ”ķÉ×ÔųíĄãçŋØÆ÷ </summary>
		private void AttachedControl_Paint( object sender, PaintEventArgs e )
		{
			if ( sender != null )
			{
				((Control)sender).Update();
			}
		}

		/// <summary> Attach·Ģ·ĻĩÄĘ“Õ{ķÅŧōήŨ÷ </summary>
		public void Detach( Control aDetachingControl )
		{
			if ( aDetachingControl == null )
			{
				throw new System.ArgumentNullException( "null" );
			}
			if ( this.AttachedControls.Contains( aDetachingControl ) )
			{
				this.AttachedControls.Remove( aDetachingControl );
				this.DetachControlEvent( aDetachingControl );
				aDetachingControl.Cursor = Cursors.Default;
			}
		}

		/// <summary> ŋØÆ÷ůåĐ[ĨģĐ[Ôꗓ Ž_ęšŋØÆ÷ĩÄďŧęĒW¥ė‰Š </summary>
		private void DetachControlEvent( Control aTargetControl )
		{
			aTargetControl.MouseDown -= new MouseEventHandler( AttachedControl_MouseDown );
			aTargetControl.MouseMove -= new MouseEventHandler( AttachedControl_MouseMove );
			aTargetControl.MouseUp -= new MouseEventHandler( AttachedControl_MouseUp );
			aTargetControl.Paint -= new PaintEventHandler( AttachedControl_Paint );
		}
		
		/// <summary> ĄÅĄãĄŧĩÄxš yµÄōŗiĶ°Ķ½ļšĩĪŋØÆ÷ĄãĄÁĄŧĩÄÄÄāŨ </summary>
		private LocationKind GetLocationKind( Point aCursorLocation )
		{
			LocationKind resultKind;
			if ( ( aCursorLocation.X < 0 || Control.Width < aCursorLocation.X )
				|| ( aCursorLocation.Y < 0 || Control.Height < aCursorLocation.Y ) )
			{
				resultKind = LocationKind.Outer;
			}
			else if ( aCursorLocation.X <= this.ResizingBorderWidth && aCursorLocation.Y <= this.ResizingBorderWidth )
			{
				resultKind = LocationKind.UpperLeft;
			}
			else if ( Control.Width - this.ResizingBorderWidth <= aCursorLocation.X && aCursorLocation.Y <= this.ResizingBorderWidth )
			{
				resultKind = LocationKind.UpperRight;
			}
			else if ( aCursorLocation.X <= this.ResizingBorderWidth && Control.Height - this.ResizingBorderWidth <= aCursorLocation.Y )
			{
				resultKind = LocationKind.LowerLeft;
			}
			else if ( Control.Width - this.ResizingBorderWidth <= aCursorLocation.X && Control.Height - this.ResizingBorderWidth <= aCursorLocation.Y )
			{
				resultKind = LocationKind.LowerRight;
			}
			else if ( aCursorLocation.Y <= this.ResizingBorderWidth )
			{
				resultKind = LocationKind.Upper;
			}
			else if ( Control.Height - this.ResizingBorderWidth <= aCursorLocation.Y )
			{
				resultKind = LocationKind.Lower;
			}
			else if ( aCursorLocation.X <= this.ResizingBorderWidth )
			{
				resultKind = LocationKind.Left;
			}
			else if ( Control.Width - this.ResizingBorderWidth <= aCursorLocation.X )
			{
				resultKind = LocationKind.Right;
			}
			else
			{
				resultKind = LocationKind.Inner;
			}
			Debug.WriteLine( "GetLocaitonKind return: " + resultKind.ToString() );
			return resultKind;
		}
		
		/// <summary> ŋØÆ÷ĩÄSize×îŨÐgerķAĐĄķAŨ²jāŨ </summary>
		private bool IsUnderMinimumSize( Size aControlSize )
		{
			if ( aControlSize.Width <= this.MinimumSize.Width || aControlSize.Height <= this.MinimumSize.Height )
			{
				return true;
			}
			return false;
		}

		/// <summary> ŋØÆ÷ĩÄ#REF! </summary>
		void MoveControl( Point aCursorLocation )
		{
			Control.Location = new Point( 
				ControlBeforeLocation.X - ( CursorBeforeLocation.X - aCursorLocation.X )
				, ControlBeforeLocation.Y - ( CursorBeforeLocation.Y - aCursorLocation.Y ) 
			);

			ControlBeforeLocation = Control.Location;
			Control.Refresh();
		}

		/// <summary> ŋØÆ÷ĩÄêwĀ}ķÅļÉ </summary>
		void ResizeControl( Point aCursorLocation )
		{
			int dx, dy;
			Size newSize;
			Point newLocation;
			switch ( DraggingKind )
			{
				case LocationKind.Upper:
					dy = aCursorLocation.Y - CursorBeforeLocation.Y;
					newSize = new Size( Control.Width, Control.Height - dy );
					newLocation = new Point( Control.Location.X, Control.Location.Y + dy );
					this.ResizeControl( newLocation, newSize );

					break;
				case LocationKind.UpperRight:
					dy = aCursorLocation.Y - CursorBeforeLocation.Y;
					dx = CursorBeforeLocation.X - aCursorLocation.X;
					newSize = new Size( ControlBeforeSize.Width - dx, Control.Height - dy );
					newLocation = new Point( Control.Location.X, Control.Location.Y + dy );
					this.ResizeControl( newLocation, newSize );
					break;
				case LocationKind.Right:
					dx = CursorBeforeLocation.X - aCursorLocation.X;
					newSize = new Size( ControlBeforeSize.Width - dx, ControlBeforeSize.Height );
					this.ResizeControl( newSize );
					break;

				case LocationKind.LowerRight:
					dx = CursorBeforeLocation.X - aCursorLocation.X;
					dy = CursorBeforeLocation.Y - aCursorLocation.Y;
					newSize = new Size( ControlBeforeSize.Width - dx, ControlBeforeSize.Height - dy );
					this.ResizeControl( newSize );
					break;

				case LocationKind.Lower:
					dy = CursorBeforeLocation.Y - aCursorLocation.Y;
					newSize = new Size( ControlBeforeSize.Width, ControlBeforeSize.Height - dy );
					this.ResizeControl( newSize );
					break;

				case LocationKind.LowerLeft:
					dy = CursorBeforeLocation.Y - aCursorLocation.Y;
					dx = aCursorLocation.X - CursorBeforeLocation.X;
					newSize = new Size( Control.Width - dx, ControlBeforeSize.Height - dy );
					newLocation = new Point( Control.Location.X + dx, Control.Location.Y );
					this.ResizeControl( newLocation, newSize );
					break;

				case LocationKind.Left:
					dx = aCursorLocation.X - CursorBeforeLocation.X;
					newSize = new Size( Control.Width - dx, Control.Height );
					newLocation = new Point( Control.Location.X + dx, Control.Location.Y );
					this.ResizeControl( newLocation, newSize );
					break;

				case LocationKind.UpperLeft:
					dy = aCursorLocation.Y - CursorBeforeLocation.Y;
					dx = aCursorLocation.X - CursorBeforeLocation.X;
					newSize = new Size( Control.Width - dx, Control.Height - dy );
					newLocation = new Point( Control.Location.X + dx, Control.Location.Y + dy );
					this.ResizeControl( newLocation, newSize );
					break;
			}
			Control.Refresh();
		}
		/// <summary> ŋØÆ÷ĩÄêóÁĀ}ķÅļÉ </summary>
		void ResizeControl( Size aNewSize )
		{
			if ( this.IsUnderMinimumSize( aNewSize ) )
			{
				int width, height;
				width = MinimumSize.Width;
				height = MinimumSize.Height;
				if ( MinimumSize.Width < aNewSize.Width )
				{
					width = aNewSize.Width;
				}
				if ( MinimumSize.Height < aNewSize.Height )
				{
					height = aNewSize.Height;
				}
				Control.Size = new Size( width, height );
			}
			else
			{
				Control.Size = aNewSize;
			}
		}

		void ResizeControl( Point aNewLocation, Size aNewSize )
		{
			if ( this.IsUnderMinimumSize( aNewSize ) )
			{
				int width, height, x, y;
				width = aNewSize.Width;
				height = aNewSize.Height;
				x = aNewLocation.X;
				y = aNewLocation.Y;

				if ( aNewSize.Width <= MinimumSize.Width )
				{
					width = MinimumSize.Width;

					if ( DraggingKind == LocationKind.UpperRight )
					{
						x = ControlBeforeLocation.X;
					}
					else
					{
						x = Control.Left + Control.Size.Width - MinimumSize.Width;
					}
				}
				if ( aNewSize.Height <= MinimumSize.Height )
				{
					if ( DraggingKind == LocationKind.LowerLeft )
					{
						y = ControlBeforeLocation.Y;
					}
					else
					{
						y = Control.Top + Control.Size.Height - MinimumSize.Height;
					}

					height = MinimumSize.Height;
				}
				Control.SetBounds( x, y, width, height, BoundsSpecified.All );
			}
			else
			{
				Control.SetBounds( aNewLocation.X, aNewLocation.Y, aNewSize.Width, aNewSize.Height, BoundsSpecified.All );
			}
		}

		/// <summary> CursorČĄÉũęĒW¥r </summary>
		void SetupCursor( LocationKind aLocationKind )
		{
			switch ( aLocationKind )
			{
				case LocationKind.Inner:
					if ( Control.Cursor != Cursors.SizeAll )
					{
						Control.Cursor = Cursors.SizeAll;
					}
					break;

				case LocationKind.Upper:
				case LocationKind.Lower:
					if ( Control.Cursor != Cursors.SizeNS )
					{
						Control.Cursor = Cursors.SizeNS;
					}
					break;

				case LocationKind.UpperRight:
				case LocationKind.LowerLeft:
					if ( Control.Cursor != Cursors.SizeNESW )
					{
						Control.Cursor = Cursors.SizeNESW;
					}
					break;

				case LocationKind.Right:
				case LocationKind.Left:
					if ( Control.Cursor != Cursors.SizeWE )
					{
						Control.Cursor = Cursors.SizeWE;
					}
					break;

				case LocationKind.LowerRight:
				case LocationKind.UpperLeft:
					if ( Control.Cursor != Cursors.SizeNWSE )
					{
						Control.Cursor = Cursors.SizeNWSE;
					}
					break;

				default:
					Control.Cursor = Cursors.Default;
					break;
			}
		}
	}

	public enum LocationKind
	{
		None,
		Inner,
		Outer,
		Upper,
		UpperRight,
		Right,
		LowerRight,
		Lower,
		LowerLeft,
		Left,
		UpperLeft
	}

}
