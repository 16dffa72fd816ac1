/*
 * A user control that holds a color and a small index and shows them as a swatch label plus a text
 * label. The ColorSchema property converts between these fields and a comma-separated string of
 * the form "(index),R,G,B", and setting it updates both labels. The "..." button calls the virtual
 * OnButtonClick, which picks a new color from a color dialog and resets the index to 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Quatania.GenericForms
{
    public partial class CDColorTextButtonCtrl : UserControl
    {

        private string _colorSchema = "";
        protected string ColorSchema
        {
            get
            {
                // Rebuilt from the current fields on every read, so a value written earlier by
                // OnButtonClick is never returned as is; for example, index 2 with color
                // (10,20,30) reads back as "(2),10,20,30".
                _colorSchema = "(" + _colorIndex.ToString() + ")," + _colorData.R.ToString() + "," + _colorData.G.ToString() + "," + _colorData.B.ToString();
                return _colorSchema;

            } set
            {
                // Only three-part "R,G,B" or four-part "(index),R,G,B" strings are handled; any
                // other count leaves the color, index and labels unchanged.
                string[] splittedValues = value.Split(',');
                if(splittedValues.Length == 3 )
                { 
                    byte r, g, b;

                    // A component that is not a number in the 0-255 range falls back to 255, so
                    // "300,abc,5" gives the color (255,255,5).
                    try
                    {
                        r = Convert.ToByte(splittedValues[0]);
                    }
                    catch( Exception e )
                    {
                        r = 255;
                    }
                    try
                    {
                        g = Convert.ToByte(splittedValues[1]);
                    }
                    catch (Exception e)
                    {
                        g = 255;
                    }
                    try
                    {
                        b = Convert.ToByte(splittedValues[2]);
                    }
                    catch (Exception e)
                    {
                        b = 255;
                    }

                    _colorData = Color.FromArgb(r, g, b);
                    // The three-part form carries no index, so the index resets to 0.
                    _colorIndex = 0;

                    this.labelColor.BackColor = _colorData;
                    this.labelText.Text = "(" + _colorIndex.ToString() + ")," + _colorData.R.ToString() + "," + _colorData.G.ToString() + "," + _colorData.B.ToString(); ;
                }else if(splittedValues.Length == 4 )
                { 
                    byte r, g, b, index;

                    try
                    {
                        // Strips the parentheses, so "(3)" becomes 3; if the first part still
                        // won't parse, the index falls back to 0.
                        index = Convert.ToByte(splittedValues[0].Trim(new char[] { '(', ')' }));
                    }
                    catch (Exception e)
                    {
                        index = 0;
                    }
                    try
                    {
                        r = Convert.ToByte(splittedValues[1]);
                    }
                    catch (Exception e)
                    {
                        r = 255;
                    }
                    try
                    {
                        g = Convert.ToByte(splittedValues[2]);
                    }
                    catch (Exception e)
                    {
                        g = 255;
                    }
                    try
                    {
                        b = Convert.ToByte(splittedValues[3]);
                    }
                    catch (Exception e)
                    {
                        b = 255;
                    }

                    _colorData = Color.FromArgb(r, g, b);
                    _colorIndex = index;
                    this.labelColor.BackColor = _colorData;
                    this.labelText.Text = "("+ _colorIndex.ToString() + ")," + _colorData.R.ToString() + "," + _colorData.G.ToString() + "," + _colorData.B.ToString(); ;
                }

            }
        }

        private byte _colorIndex;
        private Color _colorData = Color.Black;

        /// <summary>
        /// Setting this changes only the field; the labels show the new index only after the next
        /// ColorSchema assignment.
        /// </summary>
        public byte ColorIndex
        {
            get { return _colorIndex; }
            set { _colorIndex = value; }
        }
        public CDColorTextButtonCtrl()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
        }


        private void button1_Click(object sender, EventArgs e)
        {
            OnButtonClick();
        }

        protected virtual void OnButtonClick()
        {

            // If the dialog is cancelled, the color, index and labels stay as they were.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                _colorData = colorDialog1.Color;
                // This label text has no "(index)," prefix, unlike text shown after a ColorSchema
                // assignment.
                _colorSchema = _colorData.R.ToString() + "," + _colorData.G.ToString() + "," + _colorData.B.ToString();
                _colorIndex = 0;

                this.labelText.Text = _colorSchema;
                this.labelColor.BackColor = _colorData;
            }
        }

    }
}
