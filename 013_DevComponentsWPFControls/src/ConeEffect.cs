using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents an Effect which provides the Full Spectrum color cone.
    /// </summary>
    public class ConeEffect : ShaderEffect
    {
        /// <summary>
        /// A single PixelShader is loaded once from the assembly resource and shared by every
        /// instance.
        /// </summary>
        static ConeEffect()
        {
            _pixelShader = new PixelShader();
            // Input is bound to sampler register 0 of the shader.
            InputProperty = ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(ConeEffect), 0);
            // The constant callbacks map Center, Angle and MaxSampleAngle to shader constant
            // registers 0, 1 and 2; these indices must match the shader.
            CenterProperty = DependencyProperty.Register("Center", typeof(Point), typeof(ConeEffect), new UIPropertyMetadata(new Point(0.5, 0.5), ShaderEffect.PixelShaderConstantCallback(0)));
            AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(ConeEffect), new UIPropertyMetadata(0.0, ShaderEffect.PixelShaderConstantCallback(1)));
            MaxSampleAngleProperty = DependencyProperty.Register("MaxSampleAngle", typeof(double), typeof(ConeEffect), new UIPropertyMetadata(0.99, ShaderEffect.PixelShaderConstantCallback(2)));
            string resourcePath = "ShaderEffects\\Cone.ps";
            _pixelShader.UriSource = resourcePath.MakePackUri();
        }

        /// <summary>
        /// Creates a new instance of the effect.
        /// </summary>
        public ConeEffect()
        {
            this.PixelShader = _pixelShader;

            // This pushes the initial property values to the shader, since the callbacks fire only
            // on later changes.
            this.UpdateShaderValue(InputProperty);
            this.UpdateShaderValue(CenterProperty);
            this.UpdateShaderValue(AngleProperty);
            this.UpdateShaderValue(MaxSampleAngleProperty);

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
        /// The center of the cone.
        /// </summary>
        public System.Windows.Point Center
        {
            get
            {
                return (System.Windows.Point)this.GetValue(CenterProperty);
            }
            set
            {
                this.SetValue(CenterProperty, value);
            }
        }

        /// <summary>
        /// The angle of the center.
        /// </summary>
        public double Angle
        {
            get
            {
                return (double)this.GetValue(AngleProperty);
            }
            set
            {
                this.SetValue(AngleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets maximum angle.
        /// </summary>
        public double MaxSampleAngle
        {
            get
            {
                return (double)this.GetValue(MaxSampleAngleProperty);
            }
            set
            {
                this.SetValue(MaxSampleAngleProperty, value);
            }
        }

        static PixelShader _pixelShader;
        /// <summary>
        /// Identifies the Input dependency property.
        /// </summary>
        public static readonly DependencyProperty InputProperty;
        /// <summary>
        /// Identifies the Center dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterProperty;
        /// <summary>
        /// Identifies the Angle dependency property.
        /// </summary>
        public static readonly DependencyProperty AngleProperty;
        /// <summary>
        /// Identifies the Max Sample angle property.
        /// </summary>
        public static readonly DependencyProperty MaxSampleAngleProperty;
    }
}
