using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace CustomControl
{
	/// <summary>
	/// Scrolling list of lens names with a tick box on each row. A tick changes only when the
	/// SelectItem handler agrees, and updateCount is raised after each change.
	/// </summary>
	public class LensListView : Control
	{
		#region delegate and event

		public delegate bool SelectItemEventHandler(object sender, SelectItemArgs e);

		/// <summary>
		/// Asks whether an item may take the state in Check.
		/// </summary>
		public event SelectItemEventHandler SelectItem;

		/// <summary>
		/// Raised after a tick has changed.
		/// </summary>
		public event EventHandler updateCount;

		/// <summary>
		/// The item to tick or untick, and the state a tick gives it.
		/// </summary>
		public class SelectItemArgs : EventArgs
		{
			private ListViewItem item;
			private bool check;

			public SelectItemArgs(ListViewItem item)
			{
				this.item = item;
				this.check = !item.Checked;
			}

			public ListViewItem Item
			{
				get { return item; }
			}

			public bool Check
			{
				get { return check; }
			}
		}

		#endregion

		#region instance variable

		private List<ListViewItem> items = new List<ListViewItem>();
		private VScrollBar scrollBar = new VScrollBar();
		private bool checkBoxes;
		private Color focusItemColor = Color.Orange;
		private Color selectItemColor = Color.Goldenrod;
		private int selectedIndex = -1;
		private int focusIndex = -1;
		private bool isDLO;

		#endregion

		#region constructor

		public LensListView(IContainer container)
		{
			container.Add(this);

			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = Color.FromArgb(30, 30, 30);
			ForeColor = Color.White;
			scrollBar.Dock = DockStyle.Right;
			scrollBar.Scroll += delegate { Invalidate(); };
			Controls.Add(scrollBar);
		}

		#endregion

		#region public property

		/// <summary>
		/// The rows. A null assignment leaves the list empty.
		/// </summary>
		public List<ListViewItem> Items
		{
			get { return items; }
			set { items = value ?? new List<ListViewItem>(); }
		}

		public bool CheckBoxes
		{
			get { return checkBoxes; }
			set { checkBoxes = value; Invalidate(); }
		}

		/// <summary>
		/// Back color of the row under the mouse.
		/// </summary>
		public Color FocusItemColor
		{
			get { return focusItemColor; }
			set { focusItemColor = value; Invalidate(); }
		}

		/// <summary>
		/// Back color of the selected row.
		/// </summary>
		public Color SelectItemColor
		{
			get { return selectItemColor; }
			set { selectItemColor = value; Invalidate(); }
		}

		/// <summary>
		/// -1 for none.
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				selectedIndex = (value < items.Count) ? value : -1;
				Invalidate();
			}
		}

		/// <summary>
		/// Shows the DLO data state of each lens that has DLO data.
		/// </summary>
		public bool IsDLO
		{
			get { return isDLO; }
			set { isDLO = value; Invalidate(); }
		}

		#endregion

		#region public method

		/// <summary>
		/// Fits the scroll range to the items after Items changed.
		/// </summary>
		public void ReSizeListView()
		{
			int visibleRows = Math.Max(1, ClientSize.Height / RowHeight);
			scrollBar.Minimum = 0;
			scrollBar.Maximum = Math.Max(0, items.Count - 1);
			scrollBar.LargeChange = visibleRows;
			scrollBar.SmallChange = 1;
			scrollBar.Enabled = items.Count > visibleRows;
			scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Value, items.Count - visibleRows));
			if (selectedIndex >= items.Count)
			{
				selectedIndex = -1;
			}
			Invalidate();
		}

		#endregion

		#region event handler

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int rowWidth = ClientSize.Width - scrollBar.Width;
			for (int index = scrollBar.Value; index < items.Count; index++)
			{
				Rectangle row = new Rectangle(0, (index - scrollBar.Value) * RowHeight, rowWidth, RowHeight);
				if (row.Top > ClientSize.Height)
				{
					break;
				}
				ListViewItem item = items[index];
				if (index == selectedIndex)
				{
					using (Brush brush = new SolidBrush(selectItemColor))
					{
						e.Graphics.FillRectangle(brush, row);
					}
				}
				else if (index == focusIndex)
				{
					using (Brush brush = new SolidBrush(focusItemColor))
					{
						e.Graphics.FillRectangle(brush, row);
					}
				}

				int textLeft = 4;
				if (checkBoxes)
				{
					Rectangle box = CheckBoxBounds(row);
					ControlPaint.DrawCheckBox(e.Graphics, box, item.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
					textLeft = box.Right + 6;
				}
				using (Brush brush = new SolidBrush(ForeColor))
				{
					e.Graphics.DrawString(item.Text, Font, brush, textLeft, row.Top + (RowHeight - Font.Height) / 2);
				}
				if (isDLO && item.Tag is EdsLRSC.EdsLRSCLensInfo)
				{
					EdsLRSC.EdsLRSCLensInfo info = (EdsLRSC.EdsLRSCLensInfo)item.Tag;
					if ((info.dloID & 0x0000FFFF) != 0)
					{
						// Gray while the DLO data is neither downloaded nor on the camera.
						Brush brush = info.dloStatus == 0 ? Brushes.Gray : Brushes.White;
						e.Graphics.DrawString("DLO", Font, brush, rowWidth - 40, row.Top + (RowHeight - Font.Height) / 2);
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int index = IndexAt(e.Y);
			if (index < 0)
			{
				return;
			}
			SelectedIndex = index;
			if (checkBoxes && e.X < CheckBoxBounds(new Rectangle(0, 0, 0, RowHeight)).Right + 2)
			{
				ToggleItem(items[index]);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = IndexAt(e.Y);
			if (index != focusIndex)
			{
				focusIndex = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			focusIndex = -1;
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ScrollTo(scrollBar.Value - Math.Sign(e.Delta) * 3);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Space || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case Keys.Space:
					if (checkBoxes && selectedIndex >= 0 && selectedIndex < items.Count)
					{
						ToggleItem(items[selectedIndex]);
					}
					break;
				case Keys.Up:
					MoveSelection(-1);
					break;
				case Keys.Down:
					MoveSelection(1);
					break;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ReSizeListView();
		}

		#endregion

		#region private method

		private int RowHeight
		{
			get { return Font.Height + 8; }
		}

		private Rectangle CheckBoxBounds(Rectangle row)
		{
			int size = Math.Min(13, RowHeight - 4);
			return new Rectangle(row.Left + 4, row.Top + (row.Height - size) / 2, size, size);
		}

		/// <summary>
		/// -1 below the last row.
		/// </summary>
		private int IndexAt(int y)
		{
			int index = scrollBar.Value + y / RowHeight;
			return (y >= 0 && index < items.Count) ? index : -1;
		}

		/// <summary>
		/// Asks SelectItem; only a true answer changes the tick and raises updateCount.
		/// </summary>
		private void ToggleItem(ListViewItem item)
		{
			SelectItemArgs args = new SelectItemArgs(item);
			if (SelectItem != null && SelectItem(this, args))
			{
				item.Checked = args.Check;
				if (updateCount != null)
				{
					updateCount(this, EventArgs.Empty);
				}
			}
			Invalidate();
		}

		private void MoveSelection(int step)
		{
			if (items.Count == 0)
			{
				return;
			}
			SelectedIndex = Math.Max(0, Math.Min(items.Count - 1, selectedIndex + step));
			int visibleRows = Math.Max(1, ClientSize.Height / RowHeight);
			if (selectedIndex < scrollBar.Value)
			{
				ScrollTo(selectedIndex);
			}
			else if (selectedIndex >= scrollBar.Value + visibleRows)
			{
				ScrollTo(selectedIndex - visibleRows + 1);
			}
		}

		private void ScrollTo(int value)
		{
			int visibleRows = Math.Max(1, ClientSize.Height / RowHeight);
			scrollBar.Value = Math.Max(0, Math.Min(value, Math.Max(0, items.Count - visibleRows)));
			Invalidate();
		}

		#endregion
	}
}
