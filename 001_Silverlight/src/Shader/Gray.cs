using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Silverlight.Shader
{
    /// <summary>
    /// Pixel-shader effect wrapper with a sampler in register 0 and a single float constant,
    /// Factor, in constant register c0.
    /// </summary>
    public class Gray : ShaderEffect
    {
        /// <summary>
        /// The input brush for the effect.
        /// </summary>
        public virtual Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        public static DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(Gray), 0);

        public virtual double Factor
        {
            get { return (double)GetValue(FactorProperty); }
            set { SetValue(FactorProperty, value); }
        }

        /// <summary>
        /// The callback copies Factor into constant register c0 on every change; the default is
        /// 0.0, and the shader must read c0 for this to have an effect.
        /// </summary>
        public static DependencyProperty FactorProperty = DependencyProperty.Register("Factor", typeof(double), typeof(Gray), new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        /// <summary>
        /// Creates an instance of this effect.
        /// </summary>
        public Gray(PixelShader shader)
        {
            PixelShader = shader;

            // Update each DependencyProperty that's registered with a shader register.  This
            // is needed to ensure the shader gets sent to the graphics processor (GPU) even
            // if a default value is not set for the input.
            UpdateShaderValue(InputProperty);
            // Pushes the default Factor to the GPU, since the change callback does not run for a
            // value that was never set.
            UpdateShaderValue(FactorProperty);
        }
    }
}
