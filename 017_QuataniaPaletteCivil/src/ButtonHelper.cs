/*
 * Gives Windows Forms buttons a stretched texture background, and swaps in a hover texture with a
 * red two-pixel border while the mouse moves over them. Leaving the button restores the plain
 * texture with a one-pixel border in the button's text colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.PaletteCivil.Properties;


namespace Quatania.PaletteCivil
{
    public static class ButtonHelper
    {
        public static void Define(Button button)
        {
            button.BackgroundImage = Resources.texture;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatStyle = FlatStyle.Standard;

            // Both handlers are attached on each call, so calling Define twice on one button
            // attaches each handler twice.
            button.MouseMove += new MouseEventHandler(Button_MouseMove);
            button.MouseLeave += new EventHandler(Button_MouseLeave);
        }

        public static void Button_MouseMove(object sender, EventArgs e)
        {
            Button b = sender as Button;
            b.FlatAppearance.BorderSize = 2;
            b.FlatAppearance.BorderColor = Color.Red;
            b.BackgroundImage = Resources.texture_hover;
        }

        public static void Button_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            b.FlatAppearance.BorderSize = 1;
            b.FlatAppearance.BorderColor = b.ForeColor;
            b.BackgroundImage = Resources.texture;
        }
    }
}
