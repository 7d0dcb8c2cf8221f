using System;
using System.Windows.Forms;
using System.Drawing;
using Obrotro.DesktopViewer.Native;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using System.Collections.ObjectModel;

namespace Obrotro.DesktopViewer.PrefUI
{
    public partial class UsbInsertDialog : Form
    {
        public ObservableCollection<DeviceDialogItem> DeviceList { get; private set; }

        /// <summary>
        /// Current background bitmap
        /// </summary>
        private Bitmap background;

        public UsbInsertDialog()
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                InitializeComponent();

                if (SystemInformation.HighContrast)
                {
                    // We simply treat high contrast as an edge case and hence use the Control color from system.
                    this.bottomTablePanel.BackColor = SystemColors.Control;
                }
                else
                {
                    panel1.BackColor = Color.Transparent;
                    this.mainTablePanel.BackColor = Color.Transparent;
                    this.bottomTablePanel.BackColor = SystemColors.ControlLight;
                    this.panel2.BackColor = SystemColors.ControlDarkDark;
                    this.panel3.BackColor = SystemColors.ControlDarkDark;
                }

                this.mainTablePanel.Dock = DockStyle.Fill;
                DeviceList = new ObservableCollection<DeviceDialogItem>();
            }
        }

        /// <summary>
        /// The caller's collection is kept as is, and the ItemCheck handler writes ticks back to
        /// its items' IsChecked. Returns true only when the dialog closes with OK, which is the
        /// Connect button.
        /// </summary>
        public bool ShowInsertDialog(Win32WindowHandle parent, ObservableCollection<DeviceDialogItem> devices)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                DeviceList = devices;
                // These bind by property name, so renaming DeviceDialogItem.Name or Id breaks the
                // list text.
                deviceList.DisplayMember = "Name";
                deviceList.ValueMember = "Id";
                deviceList.Items.Clear();

                // Devices that arrive while the dialog is open are listed too.
                DeviceList.CollectionChanged += (sender, e) =>
                {
                    if (IsHandleCreated)
                    {
                        BeginInvoke(new MethodInvoker(AddNewDevices));
                    }
                };
                AddNewDevices();

                // Fewer than four devices hides "select all" and shrinks the dialog by its height.
                // Each call shrinks it again.
                if (deviceList.Items.Count < 4)
                {
                    this.Height -= sellectAll.Height;
                    sellectAll.Hide();
                }

                //we need to cast the window handle to the framework form so
                //we can position the dialog over the viewer window
                Form parentWindow = null;

                if (parent != null)
                {
                    // The handle must belong to a Form of this process. An unknown handle gives
                    // null, and any other managed control fails the cast.
                    parentWindow = (Form)Control.FromHandle(parent.Handle);
                }

                // A minimized or unknown parent falls back to centring on the desktop.
                if (parentWindow != null && parentWindow.WindowState != FormWindowState.Minimized)
                {
                    // Dialog is positioned based on the position of the Viewer window
                    Point windowCenter = new Point(parentWindow.Bounds.X + parentWindow.Bounds.Width / 2,
                                                   parentWindow.Bounds.Y + parentWindow.Bounds.Height / 2);

                    this.StartPosition = FormStartPosition.Manual;

                    // Example: a parent at (100,100) sized 800x600 has its centre at (500,400). A
                    // 300x200 dialog then goes to (350,300).
                    Point dialogLocation = windowCenter;
                    dialogLocation.X -= this.Width / 2;
                    dialogLocation.Y -= this.Height / 2;

                    // Adjust position is dialog is partially outside of its parent window
                    if (parentWindow != null && !parentWindow.Bounds.Contains(dialogLocation))
                    {
                        dialogLocation = parentWindow.Location;
                    }

                    this.Location = dialogLocation;
                    TraceModule<MyTraceModuleInstaller>.TraceInformation("Dialog is positioned at the center of a window.");
                }
                else
                {
                    // Dialog is positioned at the center of the desktop
                    this.StartPosition = FormStartPosition.CenterScreen;
                    TraceModule<MyTraceModuleInstaller>.TraceInformation("Dialog is positioned at the center of the desktop.");
                }

                TraceModule<MyTraceModuleInstaller>.TraceInformation("Dialog location = {0}", this.Location);

                return (parent == null ? this.ShowDialog() : this.ShowDialog(parent)) == DialogResult.OK;
            }
        }

        private void sellectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each SetItemChecked raises ItemCheck, so the devices' IsChecked values follow the
            // "select all" box.
            for (int i = 0; i < deviceList.Items.Count; i++)
            {
                deviceList.SetItemChecked(i, sellectAll.Checked);
            }
        }

        /// <summary>
        /// ItemCheck fires before the list updates its state, so the new state must come from
        /// e.NewValue.
        /// </summary>
        private void deviceList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            TraceModule<MyTraceModuleInstaller>.TraceInformation(string.Format("index={0}, current={1}, new={2}",
                                            e.Index,
                                            e.CurrentValue,
                                            e.NewValue));

            DeviceDialogItem device = (DeviceDialogItem)deviceList.Items[e.Index];
            device.IsChecked = (e.NewValue == CheckState.Checked);
            TraceModule<MyTraceModuleInstaller>.TraceInformation(string.Format("id={0}, name={1}, checked={2}",
                                            device.Id,
                                            device.Name,
                                            device.IsChecked));
        }

        /// <summary>
        /// Windows form on paint event handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">paint event arguments</param>
        private void mainTablePanel_Paint(object sender, PaintEventArgs e)
        {
            using (TraceModule<MyTraceModuleInstaller>.TraceEntryExit())
            {
                Graphics g = e.Graphics;

                if (!SystemInformation.HighContrast)
                {
                    //draw a flat background color first
                    RectangleF ellipseRect = new RectangleF(-20, -10, mainTablePanel.Width + 40, mainTablePanel.Height + 20);

                    // The gradient is rendered once per panel size and cached. If allocation
                    // fails, the previous bitmap is drawn even at the wrong size; with none, the
                    // panel is left unpainted.
                    if (background == null || background.Size != mainTablePanel.Size)
                    {
                        Graphics backgroundgraphics;

                        try
                        {
                            var newBackGround = new Bitmap(mainTablePanel.Width, mainTablePanel.Height);
                            background?.Dispose();
                            background = newBackGround;
                        }
                        catch(Exception ex)
                        {
                            TraceModule<MyTraceModuleInstaller>.TraceError("Failed to generate background bitmap: width={0}, height={1}, error={2}",
                                        mainTablePanel.Width, mainTablePanel.Height, ex.Message);
                            if(background == null)
                            {
                                return;
                            }

                        }

                        backgroundgraphics = Graphics.FromImage(this.background);
                        Color lightcenter = Color.FromArgb(248, 248, 250);
                        Color darksurround = Color.FromArgb(220, 224, 229);
                        SolidBrush graybrush = new SolidBrush(darksurround);
                        // The grey fill covers the corners outside the ellipse, and it uses the
                        // same colour as the gradient's edge.
                        backgroundgraphics.FillRectangle(graybrush, this.mainTablePanel.ClientRectangle);

                        System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                        path.AddEllipse(ellipseRect);
                        System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path);

                        // The area held at the centre colour spans 40% of the ellipse width and
                        // 90% of its height.
                        brush.FocusScales = new PointF(0.4f, 0.9f);
                        brush.CenterColor = lightcenter;
                        brush.SurroundColors = new Color[] { darksurround };
                        backgroundgraphics.FillEllipse(brush, ellipseRect);

                        brush.Dispose();
                        path.Dispose();
                        graybrush.Dispose();
                        backgroundgraphics.Dispose();
                    }

                    g.DrawImageUnscaled(this.background, 0, 0);
                }
                else
                {
                    // This will fill in the background with the colors which matches that of the theme
                    g.FillRectangle(SystemBrushes.Control, 0, 0, mainTablePanel.Width, mainTablePanel.Height);
                }


            }
        }

        /// <summary>
        /// Lists, in order, the devices of DeviceList that the list does not show yet. An item
        /// the reader is still adding is left for the next call.
        /// </summary>
        private void AddNewDevices()
        {
            for (int i = deviceList.Items.Count; i < DeviceList.Count && DeviceList[i] != null; i++)
            {
                // The tick is set apart from the add: Mono does not paint a tick added with an
                // item once the list is shown.
                int index = deviceList.Items.Add(DeviceList[i]);
                deviceList.SetItemChecked(index, DeviceList[i].IsChecked);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Catches the devices that arrived before the handle existed.
            AddNewDevices();
            // An IntPtr of -1 is HWND_TOPMOST. It keeps the dialog above other windows without
            // taking focus, moving it or resizing it.
            NativeMethods.SetWindowPos(this.Handle, new IntPtr(-1), 0, 0, 0, 0, SetWindowPosFlags.NoActivate | SetWindowPosFlags.NoMove | SetWindowPosFlags.NoSize);
        }
    }
}
