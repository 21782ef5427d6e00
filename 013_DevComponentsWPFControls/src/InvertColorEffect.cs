using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Diagnostics.CodeAnalysis;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Inverts color of the image in the input. Alpha information is preserved.
    /// </summary>
    public class InvertColorEffect : ShaderEffect
    {
        /// <summary>
        /// Creates a new instance of the effect.
        /// </summary>
        public InvertColorEffect()
        {
            // Unlike ConeEffect, each instance here loads its own PixelShader.
            PixelShader = new PixelShader()
            {
                UriSource = "ShaderEffects\\InvertColorEffect.ps".MakePackUri()
            };

            // This pushes the initial Input to sampler register 0 of the shader.
            this.UpdateShaderValue(InputProperty);
        }

        /// <summary>
        /// Input for the Effect.
        /// </summary>
        public System.Windows.Media.Brush Input
        {
            get
            {
                return (System.Windows.Media.Brush)this.GetValue(InputProperty);
            }
            set
            {
                this.SetValue(InputProperty, value);
            }
        }

        /// <summary>
        /// Identifies the Input dependency property.
        /// </summary>
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertColorEffect), 0);
    }
}
