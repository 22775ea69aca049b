/*
 * Shows any set of child controls as list items in a scrollable panel, placing only those that fit
 * from a top index onward. Add, Remove and the Comparer setter change and re-sort the items list,
 * and Rebuild lays out the visible items as a grid and sets the scroll bar ranges. Clicks on an
 * item or any of its nested controls go to SelectControl, which finds the owning item, scrolls it
 * into view and raises the deselect and select events. BeginUpdate and EndUpdate nest through a
 * counter, and while it is above zero Rebuild and SelectControl return at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace ObjectiveListBoxControl {
	public class ObjectiveListBox : UserControl, IListSource {
		#region Property Variables
		public enum OrientationEnum { Vertical, Horizontal };
		/// <summary>
		/// Display order is list order, re-sorted by the comparer after each add or remove when one
		/// is set.
		/// </summary>
		List<Control> items = new List<Control>();
		int cols = 1;
		int rows = 1;
		bool adaptControlWidth = true;
		bool adaptControlHeight = false;
		Control currentSelected = null;
		IComparer<Control> comparer = null;
		OrientationEnum orientation = OrientationEnum.Vertical;
		#endregion
		#region Events
		public event ControlSelected OnControlSelected;
		public event ControlDeselected OnControlDeselected;
		#endregion

		#region Class Variables
		/// <summary>
		/// topItem is the index of the first visible item and doubles as the scroll value; updating
		/// is the BeginUpdate nesting depth.
		/// </summary>
		int topItem = 0,
		updating = 0;
		#endregion

		public ObjectiveListBox() {
			InitializeComponent();
			vScrollBar.Minimum = 0;
			this.Rebuild();
		}

		/// <summary>
		/// The number of columns or rows and of visible items depend on the panel size, so a resize
		/// lays out again.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			Rebuild();
		}

		public OrientationEnum Orientation {
			get {
				return orientation;
			}
			set {
				orientation = value;
				panelControls.SuspendLayout();
				foreach (Control c in items) {
					c.Left = c.Top = 0;
				}
				panelControls.ResumeLayout();
				this.Rebuild();
			}
		}
		public List<Control> Items {
			get {
				return items;
			}
		}
		public bool AdaptControlWidth {
			get {
				return adaptControlWidth;
			}
			set {
				adaptControlWidth = value;
			}
		}
		public bool AdaptControlHeight {
			get {
				return adaptControlHeight;
			}
			set {
				adaptControlHeight = value;
			}
		}
		public Control CurrentSelected {
			get {
				return currentSelected;
			}
			set {
				SelectControl(value);
			}
		}
		public IComparer<Control> Comparer {
			get {
				return comparer;
			}
			set {
				// Sorting happens here once, then again only after Add, Remove or RemoveAt.
				comparer = value;
				if (comparer != null) {
					items.Sort(comparer);
				}
				this.Rebuild();
			}
		}

		/// <summary>
		/// Each call needs a matching EndUpdate, or Rebuild and SelectControl stay disabled.
		/// </summary>
		public void BeginUpdate() {
			updating++;
		}
		public void EndUpdate() {
			updating--;
			if (updating == 0) {
				this.Rebuild();
			}
		}
		/// <summary>
		/// No Rebuild here; when not updating, selecting the new item scrolls it into view, and
		/// that rebuilds if it is not yet shown.
		/// </summary>
		public void Add(Control Control) {
			items.Add(Control);
			this.AttachClickEvents(Control);
			if (comparer != null) {
				items.Sort(comparer);
			}
			if (updating == 0) {
				SelectControl(Control);
			}
		}
		public void Remove(Control Control) {
			this.DetachClickEvents(Control);
			items.Remove(Control);
			panelControls.Controls.Remove(Control);
			if (comparer != null) {
				items.Sort(comparer);
			}
			this.Rebuild();
		}
		public void RemoveAt(int Index) {
			this.DetachClickEvents(items[Index]);
			panelControls.Controls.Remove(items[Index]);
			items.RemoveAt(Index);
			if (comparer != null) {
				items.Sort(comparer);
			}
			this.Rebuild();
		}
		public void Clear() {
			this.DetachAllClickEvents();
			items.Clear();
			this.Rebuild();
		}

		public void Rebuild() {
			if (updating > 0) {
				return;
			}
			if (this.Visible == false || panelControls.Width < 1 || panelControls.Height < 1) {
				return;
			}
			panelControls.SuspendLayout();
			// Clear and Remove can leave topItem past the last item, so the view would start after
			// the end.
			topItem = Math.Min(topItem, Math.Max(0, items.Count - 1));
			// Only the items placed below stay in the panel, so SelectControl can tell which are in
			// view.
			panelControls.Controls.Clear();
			if (orientation == OrientationEnum.Vertical) {
				hScrollBar.Visible = false;
				vScrollBar.Visible = true;
				this.VScroll = this.HScroll = false;
				this.cols = 1;
				if (adaptControlWidth == false) {
					// Example: panel width 400 and first item width 130 give 400 / 130 = 3
					// columns; width 0 or no items gives 1.
					this.cols = items.Count > 0 && items[0].Width > 0 ? Math.Max(1, panelControls.Width / items[0].Width) : 1;
				}
				// One scroll step per item, as the scroll handlers and SelectControl read the value as
				// an item index.
				vScrollBar.Maximum = items.Count > 0 ? items.Count - 1 : 0;
				int y = 0;
				int i = this.topItem;
				int itemCount = 0;
				int col = 1;
				// A row advances y by the height of its last item, and itemCount counts only
				// completed rows, never a partial last row.
				while (y < this.Height && i < items.Count) {
					Control c = items[i];
					c.Location = new System.Drawing.Point((col - 1) * c.Width, y);
					if (adaptControlWidth) {
						c.Width = panelControls.Width;
					}
					if (c.Parent != panelControls) {
						panelControls.Controls.Add(c);
					}
					c.BringToFront();
					if (col < this.cols) {
						col++;
					} else {
						col = 1;
						y += c.Height;
						itemCount += this.cols;
					}
					i++;
				}
				// With 1 column and 3 full rows placed, itemCount is 3 and LargeChange becomes 2.
				vScrollBar.LargeChange = itemCount > 0 ? itemCount - 1 : 0;
			} else {
				vScrollBar.Visible = false;
				hScrollBar.Visible = true;
				this.VScroll = this.HScroll = false;
				this.rows = 1;
				if (adaptControlHeight == false) {
					// Example: panel height 100 and first item height 30 give 3 rows, filled top
					// to bottom before x moves right.
					this.rows = items.Count > 0 && items[0].Height > 0 ? Math.Max(1, panelControls.Height / items[0].Height) : 1;
				}
				hScrollBar.Maximum = items.Count > 0 ? items.Count - 1 : 0;
				int x = 0;
				int i = this.topItem;
				int itemCount = 0;
				int row = 1;
				while (x < this.Width && i < items.Count) {
					Control c = items[i];
					c.Location = new System.Drawing.Point(x, (row - 1) * c.Height);
					if (adaptControlHeight) {
						c.Height = panelControls.Height;
					}
					if (c.Parent != panelControls) {
						panelControls.Controls.Add(c);
					}
					c.BringToFront();
					if (row < this.rows) {
						row++;
					} else {
						row = 1;
						x += c.Width;
						itemCount += this.rows;
					}
					i++;
				}
				hScrollBar.LargeChange = itemCount > 0 ? itemCount - 1 : 0;
			}
			panelControls.ResumeLayout();
		}
		private void vScrollBar_Scroll(object sender, ScrollEventArgs e) {
			// An unchanged value is ignored, and an index outside the items stores the value but
			// skips the rebuild.
			if (topItem == e.NewValue) return;
			topItem = e.NewValue;
			if (topItem > -1 && topItem < items.Count) {
				this.Rebuild();
			}
		}
		private void hScrollBar_Scroll(object sender, ScrollEventArgs e) {
			if (topItem == e.NewValue) return;
			topItem = e.NewValue;
			if (topItem > -1 && topItem < items.Count) {
				this.Rebuild();
			}
		}

		/// <summary>
		/// Hooks every nested control too, so a click on an inner label still reaches
		/// Control_Click, whose sender SelectControl then walks up to the item.
		/// </summary>
		private void AttachClickEvents(Control Control) {
			Control.Click += new EventHandler(Control_Click);
			if (Control.Controls != null) {
				foreach (Control c in Control.Controls) {
					this.AttachClickEvents(c);
				}
			}
		}
		private void DetachClickEvents(Control Control) {
			Control.Click -= new EventHandler(Control_Click);
			if (Control.Controls != null) {
				foreach (Control c in Control.Controls) {
					this.DetachClickEvents(c);
				}
			}
		}
		/// <summary>
		/// Every RemoveAt runs inside one update block, so its own Rebuild returns early and
		/// EndUpdate rebuilds once.
		/// </summary>
		private void DetachAllClickEvents() {
			this.BeginUpdate();
			while (items.Count > 0) {
				this.RemoveAt(0);
			}
			this.EndUpdate();
		}
		private void Control_Click(object sender, EventArgs e) {
			SelectControl(sender as Control);
		}
		/// <summary>
		/// The deselect event fires first with the previous selection, which may be null, even when
		/// C is null.
		/// </summary>
		public void SelectControl(Control C) {
			if (updating > 0) {
				return;
			}
			if (OnControlDeselected != null) {
				OnControlDeselected(currentSelected);
			}
			if (C != null) {
				// If no ancestor is in the list, C ends as null, the select event is raised with
				// null and the selection is cleared.
				while (C != null && !items.Contains(C)) {
					C = C.Parent;
				}
				if (C != null) {
					int itemNr = items.IndexOf(C);
					// Rebuild leaves only the placed items in the panel, so this tells whether the
					// item is on screen.
					if (panelControls.Contains(C) == false) {
						if (topItem > itemNr) {
							topItem = itemNr;
						} else {
							// Example: panel height 100, items 40 high, itemNr 5: the loop ends
							// with y 120 and topItem 2, the steps below give 4, and items 4 and 5
							// fill 80.
							int y = 0;
							topItem = itemNr;
							while (y < panelControls.Height && topItem >= 0) {
								y += items[topItem].Height;
								topItem--;
							}
							// The loop steps one past the last item that fit, so step forward
							// again, and once more when the last item added overflowed the panel.
							topItem++;
							if (y > panelControls.Height && topItem < itemNr) {
								topItem++;
							}
						}
						this.Rebuild();
					}
					// The scroll value is the top item, as the scroll handler reads it.
					if (topItem > vScrollBar.Minimum && topItem <= vScrollBar.Maximum) {
						vScrollBar.Value = topItem;
					} else {
						vScrollBar.Value = 0;
					}
				}
				if (OnControlSelected != null) {
					OnControlSelected(C);
				}
			}
			currentSelected = C;
		}

		public Boolean ContainsListCollection {
			get {
				// The items are controls, not lists.
				return false;
			}
		}
		/// <summary>
		/// Returns the same list as Items, so both see the same changes.
		/// </summary>
		public System.Collections.IList GetList() {
			return items;
		}



		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.Panel panelControls;
		private System.Windows.Forms.HScrollBar hScrollBar;
		/// <summary>
		/// Builds the fill panel with the vertical bar docked right and the horizontal bar docked
		/// bottom, both with LargeChange 1; Rebuild later shows one bar and hides the other by
		/// orientation.
		/// </summary>
		private void InitializeComponent() {
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.panelControls = new System.Windows.Forms.Panel();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Location = new System.Drawing.Point(402, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 332);
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// panelControls
			// 
			this.panelControls.BackColor = System.Drawing.Color.Transparent;
			this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControls.Location = new System.Drawing.Point(0, 0);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(402, 315);
			this.panelControls.TabIndex = 1;
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.LargeChange = 1;
			this.hScrollBar.Location = new System.Drawing.Point(0, 315);
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(402, 17);
			this.hScrollBar.TabIndex = 2;
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// ObjectiveListBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControls);
			this.Controls.Add(this.hScrollBar);
			this.Controls.Add(this.vScrollBar);
			this.Name = "ObjectiveListBox";
			this.Size = new System.Drawing.Size(419, 332);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Both events pass the item control itself, or null when nothing is or was selected.
	/// </summary>
	public delegate void ControlSelected(Control C);
	public delegate void ControlDeselected(Control C);
}
