using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Emotiv;
using EE_InputChannels_t = Emotiv.EdkDll.EE_InputChannels_t;
using EE_EEG_ContactQuality_t = Emotiv.EdkDll.EE_EEG_ContactQuality_t;
using EE_SignalStrength_t = Emotiv.EdkDll.EE_SignalStrength_t;

namespace ContactQualityViewer
{
	public class ContactQualityViewer : UserControl
	{
		private static Color Black = Color.FromArgb(0, 0, 0);
		private static Color BrightGreen = Color.FromArgb(0, 255, 0);
		private static Color BrightYellow = Color.FromArgb(255, 255, 0);

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This fixes the drawing order and the set of dots shown. Every entry needs a brush and a
		/// position, or drawAllSensors throws on the dictionary lookup.
		/// </summary>
		EE_InputChannels_t[] _targetChannelList =
		{
			EE_InputChannels_t.EE_CHAN_AF3,EE_InputChannels_t.EE_CHAN_F7,EE_InputChannels_t.EE_CHAN_F3,EE_InputChannels_t.EE_CHAN_FC5,EE_InputChannels_t.EE_CHAN_T7,
			EE_InputChannels_t.EE_CHAN_P7,EE_InputChannels_t.EE_CHAN_O1,EE_InputChannels_t.EE_CHAN_O2,
			EE_InputChannels_t.EE_CHAN_P8,EE_InputChannels_t.EE_CHAN_T8,EE_InputChannels_t.EE_CHAN_FC6,EE_InputChannels_t.EE_CHAN_F4,EE_InputChannels_t.EE_CHAN_F8,EE_InputChannels_t.EE_CHAN_AF4,
			EE_InputChannels_t.EE_CHAN_CMS, EE_InputChannels_t.EE_CHAN_DRL,
		};

		protected Dictionary<EE_InputChannels_t, EE_EEG_ContactQuality_t> _lastCqMap = new Dictionary<EE_InputChannels_t, EE_EEG_ContactQuality_t>();

		Dictionary<EE_InputChannels_t, SolidBrush> _cqBrush;
		Dictionary<EE_InputChannels_t, Point> _cqPosition;
		EmoState _emoState = new EmoState();
		int _sensorSize = 30;
		Pen _sensorPen;

		public ContactQualityViewer()
		{
			InitializeComponent();

			// This runs after InitializeComponent so the control already has its designer size.
			// The background is scaled once here and is not rescaled on resize.
			setContactQualityBackground(Properties.Resources.headLargeSplash);

			_cqBrush = new Dictionary<EE_InputChannels_t, SolidBrush>();
			_cqPosition = new Dictionary<EE_InputChannels_t, Point>();

			foreach (EE_InputChannels_t channel in _targetChannelList)
			{
				_cqBrush[channel] = new SolidBrush(Black);
			}

			// Each Point is the top-left corner of a _sensorSize square, in grid coordinates. The
			// indexes must stay in step with the order of _targetChannelList.
			_cqPosition[_targetChannelList[0]] = new Point(122, 81);       //AF3
			_cqPosition[_targetChannelList[1]] = new Point(74, 132);      //F7
			_cqPosition[_targetChannelList[2]] = new Point(155, 126);      //F3
			_cqPosition[_targetChannelList[3]] = new Point(104, 163);      //FC5
			_cqPosition[_targetChannelList[4]] = new Point(56, 206);      //T7
			_cqPosition[_targetChannelList[5]] = new Point(106, 305);      //P7
			_cqPosition[_targetChannelList[6]] = new Point(151, 353);     //O1
			_cqPosition[_targetChannelList[7]] = new Point(233, 353);      //O2
			_cqPosition[_targetChannelList[8]] = new Point(278, 305);      //P8
			_cqPosition[_targetChannelList[9]] = new Point(328, 206);      //T8
			_cqPosition[_targetChannelList[10]] = new Point(280, 163);      //FC6
			_cqPosition[_targetChannelList[11]] = new Point(229, 126);      //F4
			_cqPosition[_targetChannelList[12]] = new Point(310, 132);      //F8
			_cqPosition[_targetChannelList[13]] = new Point(262, 81);     //AF4
			_cqPosition[_targetChannelList[14]] = new Point(74, 251);      //CMS
			_cqPosition[_targetChannelList[15]] = new Point(310, 251);      //DRL


			_sensorPen = new Pen(Color.FromArgb(50, 46, 29), 2);
			this.Paint += new PaintEventHandler(_cqControl_Paint);
			
		}

		public void UpdateEmoState(EmoState newEmoState)
		{
			_emoState = newEmoState;
			// When the wireless link drops, the cache is cleared and the dots are blackened. The
			// state is then replaced with a fresh EmoState, so later paints read contact quality
			// from that fresh state rather than the stale one.
			if (_emoState.GetWirelessSignalStatus() == EE_SignalStrength_t.NO_SIGNAL)
			{
				Reset();
				_emoState = new EmoState();
			}
			Update();
		}

		/// <summary>
        /// Destructor for the Pen instance
        /// </summary>
		~ContactQualityViewer()
		{
			if (_sensorPen != null)
			{
				_sensorPen.Dispose();
			}
		}

		/// <summary>
		/// Helper function to return the contact quality of a specific channel
		/// </summary>
		/// <param name="channel">Channel to query</param>
		/// <returns>A contact quality value</returns>
		public EE_EEG_ContactQuality_t GetContactQuality(EE_InputChannels_t channel)
		{
			return _emoState.GetContactQuality((int)channel);
		}

		/// <summary>
		/// Cause the control to UpdateOnChange only if the value of any contact quality value changes
		/// </summary>
		protected void UpdateOnChange()
		{
			bool refreshControl = false;
			// This scans every channel in the enum, not only the sensors drawn, so a change on an
			// undrawn channel also triggers a refresh.
			foreach (EE_InputChannels_t eCh in Enum.GetValues(typeof(EE_InputChannels_t)))
			{
				EE_EEG_ContactQuality_t cq = GetContactQuality(eCh);

				// A first sighting of a channel counts as a change, so the first call after a
				// cache clear always refreshes.
				if (!(_lastCqMap.ContainsKey(eCh)) || (_lastCqMap[eCh] != cq))
				{
					_lastCqMap[eCh] = cq;
					refreshControl = true;
				}
			}
			// if at least one contact quality value has changed, refresh the controls
			if (refreshControl)
			{
				Update();
			}
		}

		/// <summary>
		/// Clear the last contact quality cache
		/// </summary>
        protected void ClearLastContactQualityCache()
        {
            _lastCqMap.Clear();
        }

		/// <summary>
		/// Helper function to refresh the control
		/// </summary>
		protected void Update()
		{
			// Refresh invalidates and repaints at once, so colours are recomputed in the Paint
			// handler rather than here.
			this.Refresh();
		}

		/// <summary>
		/// Update colors of the sensor
		/// </summary>
		protected void updateSensorColor()
		{
			foreach (EE_InputChannels_t eCh in _targetChannelList)
			{
				//If the contact quality is cached use that value
				if (_lastCqMap.ContainsKey(eCh))
				{
					_cqBrush[eCh].Color = getContactQualityColor(_lastCqMap[eCh]);
				}
				//Otherwise get the contact quality from the emostate
				else
				{
					_cqBrush[eCh].Color = getContactQualityColor(GetContactQuality(eCh));
				}
			}
		}

		/// <summary>
		/// Draw all the sensors for a given graphics context
		/// </summary>
		/// <param name="g"></param>
		protected void drawAllSensors(Graphics g)
		{
			foreach (EE_InputChannels_t eCh in _targetChannelList)
			{
				drawSensor(g, _cqPosition[eCh], _cqBrush[eCh]);
			}
		}

		/// <summary>
		/// Position this control so that all of the sensors will be completed visible
		/// </summary>
		/// <param name="g">Graphics context for the control</param>
		protected void setGraphTransform(Graphics g)
		{
			// All sensor positions in _cqPosition are in this 384x384 grid space, not in control
			// pixels.
			float cqSensorGridWidth = 384f;
			float cqSensorGridHeight = 384f;

			double widthRatio = (this.Width / cqSensorGridWidth);
			double heightRatio = (this.Height / cqSensorGridHeight);

			float scaleRatio = (float)Math.Min(widthRatio, heightRatio);

			g.ScaleTransform(scaleRatio, scaleRatio);

			// Centres the 384x384 grid in whatever space the uniform scale leaves spare, clamped
			// at 0. With the default 358x344 size, scale = min(0.932, 0.896) = 0.896, left = 179 -
			// 172 = 7 and top = 172 - 172 = 0.
			float leftTransform = (float)Math.Max(this.Width / 2d - cqSensorGridWidth / 2d * scaleRatio, 0d);
			float topTransform = (float)Math.Max(this.Height / 2d - cqSensorGridHeight / 2d * scaleRatio, 0d);

			// en masse shifting to fix sensors current position on the included bitmap
			g.TranslateTransform((leftTransform / scaleRatio) - 18, (topTransform / scaleRatio) - 15);
			g.SmoothingMode = SmoothingMode.AntiAlias;
		}


		/// <summary>
		/// Translate EE_EEG_ContactQuality_t enumeration to .NET color structure, from no signal to good signal, from black to bright green
		/// </summary>
		/// <param name="cq">A contact quality value</param>
		/// <returns>A reprented .NET color</returns>
		protected Color getContactQualityColor(EE_EEG_ContactQuality_t cq)
		{
			// Base colors
			Color baseColor = Black;
			
			// color code for the qualities that are shaded between red and orange
			double? colorCodeD = null;

			switch (cq)
			{
				case EE_EEG_ContactQuality_t.EEG_CQ_NO_SIGNAL:
					baseColor = Black;
					break;

				case EE_EEG_ContactQuality_t.EEG_CQ_GOOD:
					baseColor = BrightGreen;
					break;

				case EE_EEG_ContactQuality_t.EEG_CQ_FAIR:
					baseColor = BrightYellow;
					break;

				case EE_EEG_ContactQuality_t.EEG_CQ_POOR:
					colorCodeD = 0.5;
					break;

				default:
					colorCodeD = 0;
					break;
			}

			// NO_SIGNAL, GOOD and FAIR leave colorCodeD null and return their fixed colour. Only
			// POOR and unlisted values reach the red to orange shading.
			if (!colorCodeD.HasValue) return baseColor;

			// Boundary values
			int minval = 0;
			int maxval = 0xff;

			// full red with a green part that grows with the color code
			int posGreen = (int)((10 - colorCodeD.Value * 11) * -25.444444444444443 + 255);

			// Color.FromArgb(int,int,int) takes red, green, blue, so maxval is the red part here.
			return Color.FromArgb(maxval, posGreen, minval);
		}

		/// <summary>
		/// Draw a single sensor in its position
		/// </summary>
		/// <param name="g">Graphics context to draw to</param>
		/// <param name="p">Position</param>
		/// <param name="brush">Color of the position</param>
		protected void drawSensor(Graphics g, Point p, Brush brush)
		{
			g.FillEllipse(brush, p.X, p.Y, _sensorSize, _sensorSize);
			g.DrawEllipse(_sensorPen, p.X, p.Y, _sensorSize, _sensorSize);
		}

		/// <summary>
        /// Make the background of the control the same as that of the input image,
        /// scaled to fit the control while keeping the image's aspect ratio
        /// </summary>
		/// <param name="img">Bitmap to set control to</param>
		protected void setContactQualityBackground(Image img)
		{
			int bWidth = img.Width;
			int bHeight = img.Height;
			float widthRatio = (float)this.Width / bWidth;
			float heightRatio = (float)this.Height / bHeight;
			float scaleRatio = heightRatio < widthRatio ? heightRatio : widthRatio;
			// The uniform factor is the smaller of the two ratios, so the whole image fits inside
			// the control. With ImageLayout.Center it is then centred.
			int newWidth = (int)(bWidth * scaleRatio); // The New width of the image based on the control size
			int newHeight = (int)(bHeight * scaleRatio);

			Bitmap newImg = new Bitmap(newWidth, newHeight);

			Graphics graph = Graphics.FromImage(newImg);

			// quality setting
			graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			graph.DrawImage(img, 0, 0, newWidth, newHeight);
			graph.Dispose();

			this.BackColor = Color.White;

			this.BackgroundImage = newImg;
			this.BackgroundImageLayout = ImageLayout.Center; // places in control crops
		}

		/// <summary>
		/// Reset the colors of the sensors to black
		/// </summary>
		public void Reset()
		{
			// The cache is cleared first so the next paint cannot restore old colours from it.
			ClearLastContactQualityCache();

			foreach (EE_InputChannels_t eCh in _targetChannelList)
			{
				_cqBrush[eCh].Color = Black;
			}
			Update();
		}

		// invoking logic for paint event
		protected virtual void _cqControl_Paint(object sender, PaintEventArgs e)
		{
			// The transform must be set before drawing. Colours are recomputed on every paint, so
			// the brushes set here only last until the next paint.
			setGraphTransform(e.Graphics);
			updateSensorColor();
			drawAllSensors(e.Graphics);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (_sensorPen != null))
            {
                _sensorPen.Dispose();
                foreach (SolidBrush brush in _cqBrush.Values)
                    brush.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ContactQualityViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContactQualityViewer";
            this.Size = new System.Drawing.Size(358, 344);
            this.ResumeLayout(false);

        }
    }
}
