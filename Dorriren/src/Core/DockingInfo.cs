/*
 * Snaps MDI child views to the edges of other child views, or of the MDI client area, while the
 * user drags or resizes them, and shows a preview during the gesture. The host calls FormSizeMove
 * on each move or size step. That call clears the old preview, lets FindAdjacentForm pick the
 * nearest qualifying edge of another child, and then ChangeDockDispPanel either shows that choice
 * or, when no child qualifies, tests the client-area edges instead. The chosen snap is kept in
 * mTempDockType and mDockTarget. FormExitSizeMove reads them when the gesture ends, moves or
 * resizes the view, and resets the type. The preview is a picture box with a direction image plus,
 * for child targets, a one-pixel guide line along the matched edge.
 */
namespace Dorriren.Core
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Resources;
	using Profit;

	/// <summary>
	/// Works in two coordinate spaces: view positions are in MDI client coordinates, while the
	/// preview controls belong to the main view, so every preview y value passes through
	/// CalcMainViewPos.
	/// </summary>
	public class DockingInfo{
		#region Member variables
		//=====================================
		private Panel mDockDispLine;
		/// <summary>
		/// Preview image box, made DOCK_IMG_SIZE square in the constructor; its image is picked
		/// from mDispImages by the current dock type.
		/// </summary>
		private PictureBox mDockDispPanel;
		/// <summary>
		/// Only its visibility and height are read: to offset preview y positions, and to shorten
		/// the bottom client limit in FormExitSizeMove.
		/// </summary>
		private ToolBar mMainToolBar;
		//=====================================
		private System.Drawing.Image[] mDispImages;
		//=====================================
		private DOCKTYPE mTempDockType;
		//=====================================
		private int DOCK_IMG_SIZE = 26;
		/// <summary>
		/// Pixel tolerance on either side of a neighbour's edge within which a moving edge counts
		/// as touching it; client-area edges use twice this value and only from the inside.
		/// Example: a neighbour bottom at 300 accepts a view top from 285 to 315.
		/// </summary>
		private int DOCKING_RANGE = 15;
		/// <summary>
		/// Gap left between a view and the client area's bottom or right edge when snapping to it;
		/// snaps against other views never use it.
		/// </summary>
		private int ADJUST_SIZE = 5;
		/// <summary>
		/// Neighbour chosen by the last FormSizeMove, or null when none qualified; null together
		/// with a set dock type means a client-edge snap.
		/// </summary>
		private DView mDockTarget = null;

		#endregion

		#region Constructor
		/// <summary>
		/// Takes the main view's toolbar and its two preview controls, and hides both previews
		/// until a snap candidate appears.
		/// </summary>
		public DockingInfo(DPfMainView mv){
			this.mMainToolBar = mv.tlBarMain;
			this.mDockDispLine = mv.pnlTargetLine;
			this.mDockDispLine.Hide();
			this.mDockDispPanel = mv.pnlTarget;
			this.mDockDispPanel.Size = new Size(this.DOCK_IMG_SIZE, this.DOCK_IMG_SIZE);
			this.mDockDispPanel.Hide();
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// Images come from the embedded resource set of the executing assembly; GetObject
			// gives null for a name the set lacks, leaving that slot with no image.
			ResourceManager rm = new ResourceManager("Dorriren.Core.DockImgResx", executingAssembly);
			// The slot order must match the integer values of DOCKTYPE, because
			// ChangeDockDispPanel indexes this array by the type; slots 4 to 7 reuse the four base
			// images with each opposite pair swapped.
			this.mDispImages = new Image[8];
			this.mDispImages[0] = (Image)(rm.GetObject("imgDockTop"));
			this.mDispImages[1] = (Image)(rm.GetObject("imgDockBottom"));
			this.mDispImages[2] = (Image)(rm.GetObject("imgDockLeft"));
			this.mDispImages[3] = (Image)(rm.GetObject("imgDockRight"));
			this.mDispImages[4] = (Image)(rm.GetObject("imgDockBottom"));
			this.mDispImages[5] = (Image)(rm.GetObject("imgDockTop"));
			this.mDispImages[6] = (Image)(rm.GetObject("imgDockRight"));
			this.mDispImages[7] = (Image)(rm.GetObject("imgDockLeft"));
		}
		#endregion
		/// <summary>
		/// Runs on each step of a move or resize. Maximized and minimized views return before any
		/// state changes. Otherwise the old candidate and both previews are cleared first, so a
		/// step with no candidate leaves nothing showing and FormExitSizeMove then does nothing.
		/// </summary>
		public void FormSizeMove(DView cv){
			if(cv.WindowState != FormWindowState.Normal) return;
			this.mTempDockType = DOCKTYPE.None;
			this.mDockDispLine.Hide();
			this.mDockDispPanel.Hide();
			this.mDockTarget = null;
			// FindAdjacentForm also sets mTempDockType whenever it returns a view, and
			// ChangeDockDispPanel relies on that pairing.
			this.mDockTarget = this.FindAdjacentForm(cv);
			this.ChangeDockDispPanel(cv);
		}
		/// <summary>
		/// Applies the snap left by the last FormSizeMove when the gesture ends, then clears it.
		/// First it finds pos, the one x or y coordinate the view's edge must meet: either a
		/// neighbour's edge or, with no neighbour, an edge of the main form's client area.
		/// </summary>
		public void FormExitSizeMove(DView cv){
			if(mTempDockType == DOCKTYPE.None) return;
			int pos = 0;
			int adj = 0;
			int mb_size;
			switch(this.mTempDockType){
				case DOCKTYPE.DockTop:
				case DOCKTYPE.DockOutTop:
					pos = this.mDockTarget == null ? 0 : this.mDockTarget.Location.Y;
					break;
				case DOCKTYPE.DockBottom:
				case DOCKTYPE.DockOutBottom:
					mb_size = (this.mMainToolBar.Visible) ? this.mMainToolBar.Height : 0;
					// Without a neighbour the bottom limit is the main form's client height less
					// the visible toolbar's height. Example: client height 600 and toolbar 28 give
					// pos 572, and adj lifts the view a further 5.
					pos = this.mDockTarget == null ? cv.ParentForm.ClientSize.Height - mb_size : this.mDockTarget.Location.Y + this.mDockTarget.Height;
					adj = this.mDockTarget == null ? this.ADJUST_SIZE : 0;
					break;
				case DOCKTYPE.DockLeft:
				case DOCKTYPE.DockOutLeft:
					pos = this.mDockTarget == null ? 0 : this.mDockTarget.Location.X;
					break;
				case DOCKTYPE.DockRight:
				case DOCKTYPE.DockOutRight:
					// The right client limit is the full client width; no toolbar correction
					// applies on this axis.
					pos = this.mDockTarget == null ? cv.ParentForm.ClientSize.Width : this.mDockTarget.Location.X + this.mDockTarget.Width;
					adj = this.mDockTarget == null ? this.ADJUST_SIZE : 0;
					break;
			}
			// Cursor code 2 is a move: the view keeps its size, and only its location changes so
			// that the matched edge lands on pos.
			if(cv.NowCursor == 2){
				switch(this.mTempDockType){
					case DOCKTYPE.DockTop:
						cv.Location = new Point(cv.Location.X, pos);
						break;
					case DOCKTYPE.DockOutTop:
						// Example: neighbour top 200 and view height 120 give y 80, so the view's
						// bottom rests on the neighbour's top.
						cv.Location = new Point(cv.Location.X, pos - cv.Size.Height);
						break;
					case DOCKTYPE.DockBottom:
						// Bottom edges align: neighbour bottom 300 and height 120 give y 180; for
						// a client-edge snap adj raises the view by ADJUST_SIZE more.
						cv.Location = new Point(cv.Location.X, pos - cv.Height - adj);
						break;
					case DOCKTYPE.DockOutBottom:
						cv.Location = new Point(cv.Location.X, pos);
						break;
					case DOCKTYPE.DockLeft:
						cv.Location = new Point(pos, cv.Location.Y);
						break;
					case DOCKTYPE.DockOutLeft:
						cv.Location = new Point(pos - cv.Width, cv.Location.Y);
						break;
					case DOCKTYPE.DockRight:
						// Right edges align, less adj for the client edge: client width 800 and
						// view width 300 give x 495.
						cv.Location = new Point(pos - cv.Width - adj, cv.Location.Y);
						break;
					case DOCKTYPE.DockOutRight:
						cv.Location = new Point(pos - adj, cv.Location.Y);
						break;
				}
			}else{
				// Any other cursor code is a resize. Only the dragged edge moves to pos and the
				// opposite edge stays put, so each case pair groups the two types that move the
				// same edge. w holds either the new length or the fixed top or left coordinate.
				int w;
				switch(this.mTempDockType){
					case DOCKTYPE.DockTop:
					case DOCKTYPE.DockOutBottom:
						// Top edge moves and the bottom stays: y 50 and height 200 (bottom 250)
						// with pos 40 give y 40 and height 210.
						w = cv.Location.Y + cv.Height - pos;
						cv.Location = new Point(cv.Location.X, pos);
						cv.Size = new Size(cv.Width, w);
						break;
					case DOCKTYPE.DockBottom:
					case DOCKTYPE.DockOutTop:
						w = cv.Location.Y;
						// Bottom edge moves and the top stays: y 50 with pos 300 and adj 0 gives
						// height 250.
						cv.Size = new Size(cv.Width, pos - adj  - w);
						break;
					case DOCKTYPE.DockLeft:
					case DOCKTYPE.DockOutRight:
						// Left edge moves and the right edge stays, the same arithmetic as the
						// top-edge case on the x axis.
						w = cv.Location.X + cv.Width - pos;
						cv.Location = new Point(pos, cv.Location.Y);
						cv.Size = new Size(w, cv.Height);
						break;
					case DOCKTYPE.DockRight:
					case DOCKTYPE.DockOutLeft:
						w = cv.Location.X;
						// Right edge moves and the left stays; adj trims the width only for the
						// client edge.
						cv.Size = new Size(pos  - adj - w, cv.Height);
						break;
				}
			}			
			// Reset so a later gesture without a fresh candidate changes nothing; mDockTarget is
			// left and is replaced on the next FormSizeMove.
			this.mTempDockType = DOCKTYPE.None;
			this.mDockDispLine.Hide();
			this.mDockDispPanel.Hide();
		}

		/// <summary>
		/// Scans the other MDI children for the one with an edge nearest to a moving edge of cv,
		/// within DOCKING_RANGE. It returns that child and stores the matching type in
		/// mTempDockType, or returns null and leaves the type as it was. The parent form must hold
		/// an MdiClient, and each MDI child must be a DView, or the cast below throws.
		/// </summary>
		private DView FindAdjacentForm(DView cv){
			DOCKTYPE docktype;
			DView d = null;
			MdiClient mc = this.GetMdiClient(cv.ParentForm);
			Point cp = cv.Location;
			// Smallest distance found so far; -1 means no match yet.
			int turn = -1;
			foreach(Form form_f in mc.MdiChildren){
				DView tv = (DView)form_f;
				if(tv.Equals(cv)){
					continue;
				}
				// Borderless children are never snap targets.
				if(tv.FormBorderStyle == FormBorderStyle.None){
					continue;
				}
				docktype = DOCKTYPE.None;
				int y1 = tv.Location.Y;
				int y2 = y1 + tv.Height;
				int x1 = tv.Location.X;
				int x2 = x1 + tv.Width;
				int range = 0;
				//=====================================
				switch(cv.NowCursor){
					case 2://이동
						//하단영역
						if(cp.Y >= y2 - this.DOCKING_RANGE && cp.Y <= y2 + this.DOCKING_RANGE){
							range = cp.Y < y2 ? y2 - cp.Y : cp.Y - y2;
							docktype = DOCKTYPE.DockOutBottom;
						}else 
						//상단영역
						if(cp.Y >= y1 - this.DOCKING_RANGE && cp.Y <= y1 + this.DOCKING_RANGE){
							range = cp.Y < y1 ? y1 - cp.Y : cp.Y - y1;
							docktype = DOCKTYPE.DockTop;
						}else 
						//우측영역
						if(cp.X >= x2 - this.DOCKING_RANGE && cp.X <= x2 + this.DOCKING_RANGE){
							range = cp.X < x2 ? x2 - cp.X : cp.X - x2;
							docktype = DOCKTYPE.DockOutRight;
						}else
						//좌측영역
						if(cp.X >= x1 - this.DOCKING_RANGE && cp.X <= x1 + this.DOCKING_RANGE){
							range = cp.X < x1 ? x1 - cp.X : cp.X - x1;
							docktype = DOCKTYPE.DockLeft;
						}else
						//상단영역
						if(cp.Y + cv.Height >= y1 - this.DOCKING_RANGE && cp.Y + cv.Height <= y1 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y1 ?y1 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y1;
							docktype = DOCKTYPE.DockOutTop;
						}else
						//하단영역
						if(cp.Y + cv.Height >= y2 - this.DOCKING_RANGE && cp.Y + cv.Height <= y2 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y2 ? y2 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y2;
							docktype = DOCKTYPE.DockBottom;
						}else
						//좌측영역
						if(cp.X + cv.Width >= x1 - this.DOCKING_RANGE && cp.X + cv.Width <= x1 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x1 ? x1 - (cp.X + cv.Width) : (cp.X + cv.Width) - x1;
							docktype = DOCKTYPE.DockOutLeft;
						}else
						//우측영역
						if(cp.X + cv.Width >= x2 - this.DOCKING_RANGE && cp.X + cv.Width <= x2 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x2 ? x2 - (cp.X + cv.Width) : (cp.X + cv.Width) - x2;
							docktype = DOCKTYPE.DockRight;
						}
						break;
					// Only the left edge moves, so only the neighbour's two vertical edges are
					// tested against cp.X.
					case 10://W
						//우측영역
						if(cp.X >= x2 - this.DOCKING_RANGE && cp.X <= x2 + this.DOCKING_RANGE){
							range = cp.X < x2 ? x2 - cp.X : cp.X - x2;
							docktype = DOCKTYPE.DockOutRight;
						}else
						//좌측영역
						if(cp.X >= x1 - this.DOCKING_RANGE && cp.X <= x1 + this.DOCKING_RANGE){
							range = cp.X < x1 ? x1 - cp.X : cp.X - x1;
							docktype = DOCKTYPE.DockLeft;
						}
						break;
					// Only the right edge moves, tested at cp.X plus the view's width.
					case 11://E
						//좌측영역
						if(cp.X + cv.Width >= x1 - this.DOCKING_RANGE && cp.X + cv.Width <= x1 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x1 ? x1 - (cp.X + cv.Width) : (cp.X + cv.Width) - x1;
							docktype = DOCKTYPE.DockOutLeft;
						}else
						//우측영역
						if(cp.X + cv.Width >= x2 - this.DOCKING_RANGE && cp.X + cv.Width <= x2 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x2 ? x2 - (cp.X + cv.Width) : (cp.X + cv.Width) - x2;
							docktype = DOCKTYPE.DockRight;
						}
						break;
					case 12://N
						//하단영역
						if(cp.Y >= y2 - this.DOCKING_RANGE && cp.Y <= y2 + this.DOCKING_RANGE){
							range = cp.Y < y2 ? y2 - cp.Y : cp.Y - y2;
							docktype = DOCKTYPE.DockOutBottom;
						}else 
						//상단영역
						if(cp.Y >= y1 - this.DOCKING_RANGE && cp.Y <= y1 + this.DOCKING_RANGE){
							range = cp.Y < y1 ? y1 - cp.Y : cp.Y - y1;
							docktype = DOCKTYPE.DockTop;
						}
						break;
					case 13://NW
						//하단영역
						if(cp.Y >= y2 - this.DOCKING_RANGE && cp.Y <= y2 + this.DOCKING_RANGE){
							range = cp.Y < y2 ? y2 - cp.Y : cp.Y - y2;
							docktype = DOCKTYPE.DockOutBottom;
						}else 
						//상단영역
						if(cp.Y >= y1 - this.DOCKING_RANGE && cp.Y <= y1 + this.DOCKING_RANGE){
							range = cp.Y < y1 ? y1 - cp.Y : cp.Y - y1;
							docktype = DOCKTYPE.DockTop;
						}else 
						//우측영역
						if(cp.X >= x2 - this.DOCKING_RANGE && cp.X <= x2 + this.DOCKING_RANGE){
							range = cp.X < x2 ? x2 - cp.X : cp.X - x2;
							docktype = DOCKTYPE.DockOutRight;
						}else
						//좌측영역
						if(cp.X >= x1 - this.DOCKING_RANGE && cp.X <= x1 + this.DOCKING_RANGE){
							range = cp.X < x1 ? x1 - cp.X : cp.X - x1;
							docktype = DOCKTYPE.DockLeft;
						}
						break;
					case 14://NE
						//하단영역
						if(cp.Y >= y2 - this.DOCKING_RANGE && cp.Y <= y2 + this.DOCKING_RANGE){
							range = cp.Y < y2 ? y2 - cp.Y : cp.Y - y2;
							docktype = DOCKTYPE.DockOutBottom;
						}else
						//상단영역
						if(cp.Y >= y1 - this.DOCKING_RANGE && cp.Y <= y1 + this.DOCKING_RANGE){
							range = cp.Y < y1 ? y1 - cp.Y : cp.Y - y1;
							docktype = DOCKTYPE.DockTop;
						}else
						//좌측영역
						if(cp.X + cv.Width >= x1 - this.DOCKING_RANGE && cp.X + cv.Width <= x1 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x1 ? x1 - (cp.X + cv.Width) : (cp.X + cv.Width) - x1;
							docktype = DOCKTYPE.DockOutLeft;
						}else
						//우측영역
						if(cp.X + cv.Width >= x2 - this.DOCKING_RANGE && cp.X + cv.Width <= x2 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x2 ? x2 - (cp.X + cv.Width) : (cp.X + cv.Width) - x2;
							docktype = DOCKTYPE.DockRight;
						}
						break;
					// Only the bottom edge moves, tested at cp.Y plus the view's height.
					case 15://S
						//상단영역
						if(cp.Y + cv.Height >= y1 - this.DOCKING_RANGE && cp.Y + cv.Height <= y1 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y1 ?y1 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y1;
							docktype = DOCKTYPE.DockOutTop;
						}else
						//하단영역
						if(cp.Y + cv.Height >= y2 - this.DOCKING_RANGE && cp.Y + cv.Height <= y2 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y2 ? y2 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y2;
							docktype = DOCKTYPE.DockBottom;
						}
						break;
					case 16://SW
						//상단영역
						if(cp.Y + cv.Height >= y1 - this.DOCKING_RANGE && cp.Y + cv.Height <= y1 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y1 ?y1 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y1;
							docktype = DOCKTYPE.DockOutTop;
						}else
						//하단영역
						if(cp.Y + cv.Height >= y2 - this.DOCKING_RANGE && cp.Y + cv.Height <= y2 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y2 ? y2 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y2;
							docktype = DOCKTYPE.DockBottom;
						}else
						//우측영역
						if(cp.X >= x2 - this.DOCKING_RANGE && cp.X <= x2 + this.DOCKING_RANGE){
							range = cp.X < x2 ? x2 - cp.X : cp.X - x2;
							docktype = DOCKTYPE.DockOutRight;
						}else
						//좌측영역
						if(cp.X >= x1 - this.DOCKING_RANGE && cp.X <= x1 + this.DOCKING_RANGE){
							range = cp.X < x1 ? x1 - cp.X : cp.X - x1;
							docktype = DOCKTYPE.DockLeft;
						}
						break;
					case 17://SE
						//상단영역
						if(cp.Y + cv.Height >= y1 - this.DOCKING_RANGE && cp.Y + cv.Height <= y1 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y1 ?y1 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y1;
							docktype = DOCKTYPE.DockOutTop;
						}else
						//하단영역
						if(cp.Y + cv.Height >= y2 - this.DOCKING_RANGE && cp.Y + cv.Height <= y2 + this.DOCKING_RANGE){
							range = (cp.Y + cv.Height) < y2 ? y2 - (cp.Y + cv.Height) : (cp.Y + cv.Height) - y2;
							docktype = DOCKTYPE.DockBottom;
						}else
						//좌측영역
						if(cp.X + cv.Width >= x1 - this.DOCKING_RANGE && cp.X + cv.Width <= x1 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x1 ? x1 - (cp.X + cv.Width) : (cp.X + cv.Width) - x1;
							docktype = DOCKTYPE.DockOutLeft;
						}else
						//우측영역
						if(cp.X + cv.Width >= x2 - this.DOCKING_RANGE && cp.X + cv.Width <= x2 + this.DOCKING_RANGE){
							range = (cp.X + cv.Width) < x2 ? x2 - (cp.X + cv.Width) : (cp.X + cv.Width) - x2;
							docktype = DOCKTYPE.DockRight;
						}
						break;
				}
				//=====================================
				if(docktype != DOCKTYPE.None)
					if(turn < 0){
						d = tv;
						turn = range;
						this.mTempDockType = docktype;
					}else if(range < turn){
						d = tv;
						turn = range;
						this.mTempDockType = docktype;
					}

			}//foreach 종료
			return d;
		}
		/// <summary>
		/// Places the preview for the current candidate. With a neighbour it uses the type
		/// FindAdjacentForm chose. Without one it tests cv against the container's own edges and
		/// may set the type itself. dp_x and dp_y position the image, and the dl_ values give the
		/// guide line's rectangle, which stays zero-sized for client-edge snaps.
		/// </summary>
		private void ChangeDockDispPanel(DView cv){
			int dp_x = 0;
			int dp_y = 0;
			int dl_x = 0;
			int dl_y = 0;
			int dl_w = 0;
			int dl_h = 0;
			// cv.Parent is the container the view sits in, so cs bounds the client-edge tests and
			// sets the length of the full-span guide lines.
			Size cs = cv.Parent.ClientSize;
			if(this.mDockTarget == null){
				Point cp = cv.Location;

				//docking panel's rect
				int dx1 = 0;
				int dx2 = 0 + cs.Width;
				int dy1 = 0;
				int dy2 = 0 + cs.Height;
				//=====================================
				switch(cv.NowCursor){
					case 2://이동
						//상단영역
						if(cp.Y >= dy1 && cp.Y <= dy1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockTop;
							// The image is centred on the top edge: a width of 800 and a 26-pixel
							// image give x 387.
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy1);
						}else 
						//하단영역
						if(cp.Y + cv.Height >= dy2 - this.DOCKING_RANGE * 2 && cp.Y + cv.Height <= dy2){
							this.mTempDockType = DOCKTYPE.DockBottom;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy2 - this.mDockDispPanel.Height);
						}else 
						//좌측영역
						if(cp.X >= dx1 && cp.X <= dx1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockLeft;
							dp_x = dx1;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}else
						//우측영역
						if(cp.X + cv.Width >= dx2 - this.DOCKING_RANGE * 2 && cp.X + cv.Width <= dx2){
							this.mTempDockType = DOCKTYPE.DockRight;
							dp_x = dx2 - this.mDockDispPanel.Size.Width;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 10://W
						//좌측영역
						if(cp.X >= dx1 && cp.X <= dx1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockLeft;
							dp_x = dx1;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 11://E
						//우측영역
						if(cp.X + cv.Width >= dx2 - this.DOCKING_RANGE * 2 && cp.X + cv.Width <= dx2){
							this.mTempDockType = DOCKTYPE.DockRight;
							dp_x = dx2 - this.mDockDispPanel.Size.Width;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 12://N
						//상단영역
						if(cp.Y >= dy1 && cp.Y <= dy1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockTop;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy1);
						}
						break;
					case 13://NW
						//상단영역
						if(cp.Y >= dy1 && cp.Y <= dy1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockTop;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy1);
						}else
						//좌측영역
						if(cp.X >= dx1 && cp.X <= dx1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockLeft;
							dp_x = dx1;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 14://NE
						//상단영역
						if(cp.Y >= dy1 && cp.Y <= dy1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockTop;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy1);
						}else
						//우측영역
						if(cp.X + cv.Width >= dx2 - this.DOCKING_RANGE * 2 && cp.X + cv.Width <= dx2){
							this.mTempDockType = DOCKTYPE.DockRight;
							dp_x = dx2 - this.mDockDispPanel.Size.Width;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 15://S
						//하단영역
						if(cp.Y + cv.Height >= dy2 - this.DOCKING_RANGE * 2 && cp.Y + cv.Height <= dy2){
							this.mTempDockType = DOCKTYPE.DockBottom;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy2 - this.mDockDispPanel.Height);
						}
						break;
					case 16://SW
						//하단영역
						if(cp.Y + cv.Height >= dy2 - this.DOCKING_RANGE * 2 && cp.Y + cv.Height <= dy2){
							this.mTempDockType = DOCKTYPE.DockBottom;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy2 - this.mDockDispPanel.Height);
						}else
						//좌측영역
						if(cp.X >= dx1 && cp.X <= dx1 + this.DOCKING_RANGE * 2){
							this.mTempDockType = DOCKTYPE.DockLeft;
							dp_x = dx1;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					case 17://SE
						//하단영역
						if(cp.Y + cv.Height >= dy2 - this.DOCKING_RANGE * 2 && cp.Y + cv.Height <= dy2){
							this.mTempDockType = DOCKTYPE.DockBottom;
							dp_x = cs.Width / 2 - this.mDockDispPanel.Size.Width / 2;
							dp_y = this.CalcMainViewPos(dy2 - this.mDockDispPanel.Height);
						}else
						//우측영역
						if(cp.X + cv.Width >= dx2 - this.DOCKING_RANGE * 2 && cp.X + cv.Width <= dx2){
							this.mTempDockType = DOCKTYPE.DockRight;
							dp_x = dx2 - this.mDockDispPanel.Size.Width;
							dp_y = this.CalcMainViewPos(cs.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						}
						break;
					// Any other cursor code gets no client-edge snap and no preview.
					default:
						return;
				}
				//=====================================
			}else{
				// The image sits centred on the matched neighbour edge, on the side where the view
				// will end up; the line runs the whole client width or height through that edge.
				switch(this.mTempDockType){
					case DOCKTYPE.DockTop:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width / 2 - this.mDockDispPanel.Size.Width / 2;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y);
						dl_x = 0;
						dl_y = dp_y;
						dl_w = cs.Width;
						dl_h = 1;
						break;
					case DOCKTYPE.DockOutTop:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width / 2 - this.mDockDispPanel.Size.Width / 2;
						// The image sits just above the neighbour's top edge, and the line marks
						// that edge.
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y - this.mDockDispPanel.Height);
						dl_x = 0;
						dl_y = this.CalcMainViewPos(this.mDockTarget.Location.Y);
						dl_w = cs.Width;
						dl_h = 1;
						break;
					case DOCKTYPE.DockBottom:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width / 2 - this.mDockDispPanel.Size.Width / 2;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height - this.mDockDispPanel.Height);
						dl_x = 0;
						dl_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height);
						dl_w = cs.Width;
						dl_h = 1;
						break;
					case DOCKTYPE.DockOutBottom:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width / 2 - this.mDockDispPanel.Size.Width / 2;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height);
						dl_x = 0;
						dl_y = dp_y;
						dl_w = cs.Width;
						dl_h = 1;
						break;
					case DOCKTYPE.DockLeft:
						dp_x = this.mDockTarget.Location.X;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						dl_x = dp_x;
						dl_y = this.CalcMainViewPos(0);
						dl_w = 1;
						dl_h = cs.Height;
						break;
					case DOCKTYPE.DockOutLeft:
						dp_x = this.mDockTarget.Location.X - this.mDockDispPanel.Size.Width;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						dl_x = this.mDockTarget.Location.X;
						dl_y = this.CalcMainViewPos(0);
						dl_w = 1;
						dl_h = cs.Height;
						break;
					case DOCKTYPE.DockRight:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width - this.mDockDispPanel.Size.Width;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						dl_x = this.mDockTarget.Location.X + this.mDockTarget.Width;
						dl_y = this.CalcMainViewPos(0);
						dl_w = 1;
						dl_h = cs.Height;
						break;
					case DOCKTYPE.DockOutRight:
						dp_x = this.mDockTarget.Location.X + this.mDockTarget.Width;
						dp_y = this.CalcMainViewPos(this.mDockTarget.Location.Y + this.mDockTarget.Height / 2 - this.mDockDispPanel.Size.Height / 2);
						dl_x = dp_x;
						dl_y = this.CalcMainViewPos(0);
						dl_w = 1;
						dl_h = cs.Height;
						break;
				}
			}
			//=====================================
			if(this.mTempDockType == DOCKTYPE.None) return;
			this.mDockDispPanel.Location = new Point(dp_x, dp_y);
			// The type's integer value indexes mDispImages, so the array order set in the
			// constructor must follow DOCKTYPE.
			this.mDockDispPanel.Image = this.mDispImages[(int)this.mTempDockType];
			this.mDockDispPanel.Show();
			// Only the neighbour cases give the line a size; client-edge snaps leave both at zero,
			// so the line stays hidden.
			if(dl_w + dl_h > 0){
				this.mDockDispLine.Location = new Point(dl_x, dl_y);
				this.mDockDispLine.Size = new Size(dl_w, dl_h);
				this.mDockDispLine.Show();
			}
		}
		/// <summary>
		/// Moves a client-area y value down by the toolbar height while the toolbar is visible;
		/// every preview y value passes through here and no x value does.
		/// </summary>
		private int CalcMainViewPos(int ClPos){
			if(this.mMainToolBar.Visible) return ClPos + this.mMainToolBar.Height;
			else return ClPos;
		}

		/// <summary>
		/// Returns the first MdiClient among the form's direct controls, or null when there is
		/// none; nested controls are not searched.
		/// </summary>
		public MdiClient GetMdiClient(Form pf){
			foreach (Control c in pf.Controls)
				if(c is MdiClient)
					return (MdiClient)c;
			return null;
		}
	}
}
