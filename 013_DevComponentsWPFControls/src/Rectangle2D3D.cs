/*
 * A Viewport3D that shows flat rectangles, each a Viewport2DVisual3D that can host 2D content,
 * facing a perspective camera under white ambient light. The indexer returns an existing rectangle
 * or appends a new one. On every arrange pass the camera is repositioned and each rectangle's mesh
 * is rebuilt for the current aspect ratio, so a rectangle exactly fills the view horizontally.
 * Material and Transform are forwarded by property-changed callbacks to the first rectangle only.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class Rectangle2D3D : System.Windows.Controls.Viewport3D
    {
        /// <summary>
        /// The callback goes through the indexer, so setting Material before any rectangle exists
        /// creates the first one.
        /// </summary>
        public static readonly DependencyProperty MaterialProperty =
            DependencyProperty.Register("Material", typeof (System.Windows.Media.Media3D.Material), typeof (Rectangle2D3D), new UIPropertyMetadata(null, (s, e) => ((Rectangle2D3D) s)[0].Material = (System.Windows.Media.Media3D.Material) e.NewValue));


        public static readonly DependencyProperty TransformProperty =
            DependencyProperty.Register("Transform", typeof (Transform3D), typeof (Rectangle2D3D), new UIPropertyMetadata(null, (s, e) => ((Rectangle2D3D) s)[0].Transform = (Transform3D) e.NewValue));

        public Rectangle2D3D()
        {
            Camera = new PerspectiveCamera();
            var light = new ModelVisual3D {Content = new AmbientLight(System.Windows.Media.Colors.White)};
            // always keep the light as the first child
            Children.Add(light);
        }

        public Viewport2DVisual3D this[int index]
        {
            get
            {
                var viewports = Children.OfType<Viewport2DVisual3D>().ToList();
                // When index is at or past the count, exactly one rectangle is appended and
                // returned. With no rectangles, asking for index 3 returns a new rectangle that
                // becomes index 0, not 3.
                if (viewports.Count <= index) return AddViewport();

                return viewports[index];
            }
        }

        public Viewport2DVisual3D Viewport2D
        {
            get { return this[0]; }
        }

        public Material Material
        {
            get { return (Material) GetValue(MaterialProperty); }
            set { SetCurrentValue(MaterialProperty, value); }
        }

        public Transform3D Transform
        {
            get { return (Transform3D) GetValue(TransformProperty); }
            set { SetCurrentValue(TransformProperty, value); }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // For example, a 400 by 200 arrange size gives an aspect ratio of 2, used by both the
            // camera and the meshes.
            var aspectRatio = finalSize.Width/finalSize.Height;

            SetupCamera(aspectRatio);

            foreach (var visual3D in Children.OfType<Viewport2DVisual3D>())
                visual3D.Geometry = ConstructMesh(aspectRatio);

            return base.ArrangeOverride(finalSize);
        }

        private MeshGeometry3D ConstructMesh(double aspectRatio)
        {
            var myGeometry = new MeshGeometry3D();

            var pp = myGeometry.Positions;
            myGeometry.Positions = null;

            // The quad spans x from -aspectRatio to aspectRatio and y from -1 to 1, so its shape
            // matches the viewport: with ratio 2 it is 4 wide and 2 high.
            pp.Add(new Point3D(-aspectRatio, 1, 0));
            pp.Add(new Point3D(aspectRatio, 1, 0));
            pp.Add(new Point3D(aspectRatio, -1, 0));
            pp.Add(new Point3D(-aspectRatio, -1, 0));

            myGeometry.Positions = pp;
            myGeometry.Normals.Add(new Vector3D(0, 0, 1));
            myGeometry.Normals.Add(new Vector3D(0, 0, 1));
            myGeometry.Normals.Add(new Vector3D(0, 0, 1));
            myGeometry.Normals.Add(new Vector3D(0, 0, 1));

            // The two triangles 0-3-2 and 0-2-1 wind counter-clockwise when seen from +z, which is
            // where the camera sits, so their front faces point at the camera.
            myGeometry.TriangleIndices = new System.Windows.Media.Int32Collection(new[] {0, 3, 2, 0, 2, 1});

            // Texture corner (0,0) is the top-left of the hosted 2D content and maps to position 0
            // (top-left), so the content appears upright and unmirrored.
            myGeometry.TextureCoordinates.Add(new Point(0, 0));
            myGeometry.TextureCoordinates.Add(new Point(1, 0));
            myGeometry.TextureCoordinates.Add(new Point(1, 1));
            myGeometry.TextureCoordinates.Add(new Point(0, 1));

            return myGeometry;
        }

        private void SetupCamera(double aspectRatio)
        {
            var camera = Camera as PerspectiveCamera;

            // If Camera has been replaced with something other than a PerspectiveCamera, the
            // camera is left untouched.
            if (camera == null)
                return;

            camera.FieldOfView = 60;
            camera.LookDirection = new Vector3D(0, 0, -1);
            camera.UpDirection = new Vector3D(0, 1, 0);

            // The distance puts the quad's half-width, aspectRatio, exactly at the edge of the
            // horizontal field of view. With ratio 2 and 60 degrees, z = 2 / tan(30°) ≈ 3.46.
            var z = aspectRatio/Math.Tan((Math.PI/180*camera.FieldOfView)/2);

            camera.Position = new Point3D(0, 0, z);
        }

        private Viewport2DVisual3D AddViewport()
        {
            // The mesh uses the current actual size; ArrangeOverride rebuilds it on the next
            // layout pass anyway.
            var visual3D = new Viewport2DVisual3D {Geometry = ConstructMesh(ActualWidth/ActualHeight)};
            Children.Add(visual3D);
            return visual3D;
        }
    }
}
