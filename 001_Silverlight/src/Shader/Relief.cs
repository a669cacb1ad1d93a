using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Silverlight.Shader
{
    /// <summary>
    /// Pixel-shader effect wrapper whose only input is the sampler in register 0; the shader is
    /// supplied by the caller.
    /// </summary>
    public class Relief : ShaderEffect
    {
        /// <summary>
        /// The input brush for the effect.
        /// </summary>
        public virtual Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        /// <summary>
        /// Sampler register 0 must match the s0 sampler declared in the compiled shader passed to
        /// the constructor.
        /// </summary>
        public static DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(Relief), 0);

        /// <summary>
        /// Creates an instance of this effect.
        /// </summary>
        public Relief(PixelShader shader)
        {
            PixelShader = shader;

            // Update each DependencyProperty that's registered with a shader register.  This
            // is needed to ensure the shader gets sent to the graphics processor (GPU) even
            // if a default value is not set for the input.
            UpdateShaderValue(InputProperty);
        }
    }
}
