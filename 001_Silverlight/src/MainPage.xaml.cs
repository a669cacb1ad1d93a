/*
 * Sets the page background, shows the Spirit image as an equipment picture with an optional
 * pixel-shader effect chosen in a ComboBox, and glides the image toward each left click. On load,
 * the background is set and changeEquip runs once with nulls. After that, each ComboBox selection
 * swaps the picture, loads a new PixelShader from a .ps resource named after the effect, and wraps
 * it in the matching ShaderEffect class. A click starts a 500 ms storyboard that animates
 * Canvas.Left and Canvas.Top together.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Silverlight.Shader;

namespace Silverlight
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Holds the shader loaded by the most recent effect change; each change replaces it.
        /// </summary>
        private PixelShader pixelShader;

        public MainPage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ImageBrush img = new ImageBrush();
            img.ImageSource = GetImage("/Image/Back.jpg");
            this.Carrier.Background = img;
            changeEquip(null, null);
        }

        /// <summary>
        /// The SelectionChanged handler of the seven ComboBoxes: puts on the piece whose ComboBox
        /// raised it, worn with the effect picked there (无: none). Called with nulls, it puts on
        /// piece 1 as comboBox1 stands.
        /// </summary>
        private void changeEquip(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (sender as ComboBox) ?? this.comboBox1;
            // The picture number is the ComboBox name minus its "comboBox" prefix, so comboBox3
            // loads "/Image/Equip/3.png".
            this.Spirit.Source = GetImage(String.Format("/Image/Equip/{0}.png", comboBox.Name.Substring("comboBox".Length)));
            ComboBoxItem item = comboBox.SelectedItem as ComboBoxItem;
            // If nothing is selected, this counts as 无, so the picture shows with no effect.
            string effect = item == null ? "无" : (string)item.Content;
            if (effect == "无")
            {
                // Returning here means no shader resource is loaded for 无.
                this.Spirit.Effect = null;
                return;
            }

            pixelShader = new PixelShader();
            // For example, "Gray" resolves to "/Silverlight;component/ShaderSource/Gray.ps".
            pixelShader.UriSource = GetShaderUri(effect + ".ps");
            switch (effect)
            {
                case "ColorKeyAlpha":
                    this.Spirit.Effect = new ColorKeyAlpha(pixelShader);
                    break;
                case "Gray":
                    Gray gray = new Gray(pixelShader);
                    // Set explicitly because Factor is registered with a default of 0.0.
                    gray.Factor = 1.0;
                    this.Spirit.Effect = gray;
                    break;
                case "InvertColor":
                    this.Spirit.Effect = new InvertColor(pixelShader);
                    break;
                case "Relief":
                    this.Spirit.Effect = new Relief(pixelShader);
                    break;
                case "ToonShader":
                    this.Spirit.Effect = new ToonShader(pixelShader);
                    // An effect name not listed here leaves Spirit.Effect as it was.
                    break;
            }
        }

        private System.Windows.Media.Imaging.BitmapSource GetImage(string uri)
        {
            return new System.Windows.Media.Imaging.BitmapImage(new System.Uri(uri, UriKind.Relative));
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this.Carrier);
            Storyboard sb = new Storyboard();
            DoubleAnimation daLeft = new DoubleAnimation();
            daLeft.From = Canvas.GetLeft(Spirit);
            // Offsets of 100 and 130 place the clicked point that far inside Spirit; a click at
            // (300,200) ends at Left 200, Top 70.
            daLeft.To = p.X - 100;
            daLeft.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            Storyboard.SetTarget(daLeft, this.Spirit);
            Storyboard.SetTargetProperty(daLeft, new PropertyPath("(Canvas.Left)"));
            sb.Children.Add(daLeft);
            DoubleAnimation daTop = new DoubleAnimation();
            daTop.From = Canvas.GetTop(Spirit);
            daTop.To = p.Y - 130;
            daTop.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            Storyboard.SetTarget(daTop, this.Spirit);
            Storyboard.SetTargetProperty(daTop, new PropertyPath("(Canvas.Top)"));
            sb.Children.Add(daTop);
            sb.Begin();
        }

        private Uri GetShaderUri(String shaderName)
        {
            return new Uri(String.Format("/Silverlight;component/ShaderSource/{0}", shaderName), UriKind.Relative);
        }
    }
}
