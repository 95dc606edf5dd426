/*
 * Keeps a camera's position and orientation and turns them, on each Update, into view and
 * projection matrices and a bounding frustum. A constructor picks one of three setups: look at a
 * target point, free with heading-pitch-roll angles, or free with explicit forward and up vectors.
 * Between updates, LocalTranslate, LocalRotate and Lookat change the position, the direction
 * vectors or the target. These changes reach View, Projection and frustum only on the next Update.
 * LocalTranslate and GetHpr read the rotation matrix built by the last Update, so at least one
 * Update must run before they give useful results.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion


namespace Crisis
{
    public class BasicCamera
    {

        private enum CameraMode
        {
            Free,
            Look,
            Chase
        }
        #region Camera variables

        /// <summary>
        /// Free cameras take their direction from the forward and up vectors or from angles. Look
        /// cameras aim at lookatpos. Set by the constructors and by Lookat.
        /// </summary>
        CameraMode cameramode;

        Vector3 position = Vector3.Zero;

        Vector3 hpr = Vector3.Zero;
        /// <summary>
        /// When true, a Free camera rebuilds forward, up and right from hpr on every Update. Only
        /// the hpr constructor sets it, and LocalRotate clears it for good, after which hpr is
        /// ignored.
        /// </summary>
        bool UsingHpr = false;

        Vector3 lookatpos = new Vector3(0, 0, -10);
        Vector3 forward = Vector3.Forward;
        Vector3 up = Vector3.Up;
        Vector3 right = Vector3.Right;

        /// <summary>
        /// Rebuilt from position on every Update.
        /// </summary>
        protected Matrix translationmatrix;
        /// <summary>
        /// Rebuilt on every Update. LocalTranslate and GetHpr read the copy left by the last
        /// Update.
        /// </summary>
        protected Matrix rotationmatrix;
        Matrix view;

        /// <summary>
        /// Projection defaults are a 45-degree field of view, a 4:3 aspect ratio, a near plane at 1
        /// and a far plane at 100000. Changes apply on the next Update.
        /// </summary>
        float aspectRatio = 4f / 3f;
        float fieldOfView = MathHelper.ToRadians(45f);
        float nearPlaneDistance = 1f;
        float farPlaneDistance = 100000f;

        Matrix projection;

        /// <summary>
        /// Replaced on every Update by a new frustum built from view times projection.
        /// </summary>
        public BoundingFrustum frustum;

        #endregion

        #region Variable getters and Setters

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public Vector3 Hpr
        {
            get { return hpr; }
            set { hpr = value; }
        }
        public Vector3 LookAtPos
        {
            get { return lookatpos; }
            set { lookatpos = value; }
        }
        public Vector3 Forward
        {
            get { return forward; }
            set { forward = value; }
        }
        public Vector3 Up
        {
            get { return up; }
            set { up = value; }
        }
        public Vector3 Right
        {
            get { return right; }
            set { right = value; }
        }
        public Matrix TranslationMatrix
        {
            get { return translationmatrix; }
        }
        public Matrix RotationMatrix
        {
            get { return rotationmatrix; }
        }
        public float AspectRatio
        {
            get { return aspectRatio; }
            set { aspectRatio = value; }
        }

        public float FieldOfView
        {
            get { return fieldOfView; }
            set { fieldOfView = value; }
        }

        public float NearPlaneDistance
        {
            get { return nearPlaneDistance; }
            set { nearPlaneDistance = value; }
        }

        public float FarPlaneDistance
        {
            get { return farPlaneDistance; }
            set { farPlaneDistance = value; }
        }

        public Matrix View
        {
            get { return view; }
        }

        public Matrix Projection
        {
            get { return projection; }
        }

        #endregion

        /// <summary>
        /// LookAT Camera constructor
        /// </summary>
        /// <param name="CameraPos">Vector3 Position value </param>
        /// <param name="TargetPos">Vector3 Target value </param>
        /// <param name="inUp">Vector3 Up value </param>
        public BasicCamera(Vector3 CameraPos, Vector3 TargetPos, Vector3 inUp, int dummy)
        {
            
            // The int parameter is unused. It only tells this overload apart from the free
            // constructor, which has the same three Vector3 parameter types.
            cameramode = CameraMode.Look;

            position = CameraPos;
            lookatpos = TargetPos;

            up = inUp;

        }

        /// <summary>
        /// Hpr Free Camera Constructor
        /// </summary>
        /// <param name="inpos">Vector3 Position value </param>
        /// <param name="inhpr">Vector3 hpr value </param>
        public BasicCamera(Vector3 inpos, Vector3 inhpr)
        {
            cameramode = CameraMode.Free;

            UsingHpr = true;
            position = inpos;
            hpr = inhpr;         
        }

        /// <summary>
        /// Vector Free Camera Constructor
        /// </summary>
        /// <param name="inpos">Vector3 Position value </param>
        /// <param name="inForward">Vector3 Forward value </param>
        /// <param name="inUp">Vector3 Up value </param>
        public BasicCamera(Vector3 inpos, Vector3 inForward, Vector3 inUp)
        {
            cameramode = CameraMode.Free;

            UsingHpr = false;
            position = inpos;
            forward = inForward;
            up = inUp;     
        }

        /// <summary>
        /// Update camera
        /// </summary>
        /// <param name="gameTime">Type : Gametime</param>
        public void Update(GameTime gameTime)
        {
            if (gameTime == null)
                throw new ArgumentNullException("gameTime");
            // The world matrix below is this rotation followed by this translation, so the camera
            // is oriented first and then placed at position.
            translationmatrix = Matrix.CreateTranslation(position);

                if (cameramode == CameraMode.Look)
                {
                    // If the target and position coincide, the difference is zero and has no
                    // direction to normalize.
                    forward = Vector3.Normalize(lookatpos - position);
                    // Reads the rotation matrix from the previous Update, because it is rebuilt
                    // only further down.
                    right = Vector3.Cross(up, rotationmatrix.Forward);
                }
                if (cameramode == CameraMode.Free)
                {
                    if (UsingHpr)
                    {
                        // X is passed as yaw, Y as pitch and Z as roll, all in radians. This
                        // matrix only supplies the three axis vectors; it is replaced below.
                        rotationmatrix = Matrix.CreateFromYawPitchRoll(hpr.X, hpr.Y, hpr.Z);

                        forward = Vector3.TransformNormal(Vector3.Forward, rotationmatrix);
                        up = Vector3.TransformNormal(Vector3.Up, rotationmatrix);
                        right = Vector3.TransformNormal(Vector3.Right, rotationmatrix);
                        
                    }
                }

                // Every mode rebuilds the rotation from forward and up: right is made
                // perpendicular to both, and up is recomputed from right and forward so the three
                // axes are mutually perpendicular. If up is parallel to forward, the cross
                // products are zero and the basis collapses.
                rotationmatrix = Matrix.Identity;
                rotationmatrix.Forward = forward;
                rotationmatrix.Right = Vector3.Cross(up, rotationmatrix.Forward);
                rotationmatrix.Up = Vector3.Cross(rotationmatrix.Right, rotationmatrix.Forward);


                // Inverting the camera's world matrix (rotation, then translation) gives the view
                // matrix, which maps world space into camera space.
                view = Matrix.Invert(rotationmatrix*translationmatrix);

            // Recreated on every Update so that changes to the four projection properties take
            // effect.
            projection = Matrix.CreatePerspectiveFieldOfView(FieldOfView,
                                                              AspectRatio,
                                                              NearPlaneDistance,
                                                              FarPlaneDistance);
            frustum = new BoundingFrustum(view * projection);
        }

        public void LocalTranslate(Vector3 amt)
        {
            // amt is given in camera space. It is rotated, without translation, by the last
            // Update's rotation matrix and then added to position. Before the first Update that
            // matrix is all zeros, so nothing moves.
            this.position += Vector3.TransformNormal(amt, rotationmatrix);
        }

        public void LocalRotate(Vector3 amt)
        {
            // Only Free cameras rotate. In Look mode the call does nothing, because the direction
            // comes from the target.
            if (cameramode == CameraMode.Free)
            {
                if (UsingHpr)
                {
                    // From here on the vectors drive the orientation instead of hpr, so the next
                    // Update does not overwrite this rotation.
                    UsingHpr = false;
                }

                // amt.Y pitches about the camera's current right axis, then amt.X yaws about the
                // world Y axis, both in radians. amt.Z is ignored.
                Matrix temp = Matrix.CreateFromAxisAngle(this.Right, amt.Y) * Matrix.CreateRotationY(amt.X);

                forward = Vector3.TransformNormal(forward, temp);
                forward.Normalize();

                up = Vector3.TransformNormal(up, temp);
                up.Normalize();

                // Right and up are derived again from the rotated forward so the three axes stay
                // perpendicular despite rounding.
                right = Vector3.Cross(forward, up);
                up = Vector3.Cross(right, forward);
            }
        }

        public void Lookat(Vector3 targetposition)
        {
            if (cameramode != CameraMode.Look)
            {
                // Switching to Look is permanent. No method returns the camera to Free.
                cameramode = CameraMode.Look;
            }
            lookatpos = targetposition;
        }

        public Vector3 GetHpr()
        {
            Vector3 scale;
            Quaternion rotation;
            Vector3 translation;

            // Works from the rotation matrix of the last Update, not from the hpr field. Rotations
            // from LocalRotate or Lookat therefore show up here only after an Update.
            rotationmatrix.Decompose(out scale, out rotation, out translation);

            // This local shadows the hpr field, so the field itself is left unchanged.
            Vector3 hpr;

            // first, calculate some values
            double sqw = rotation.W * rotation.W;
            double sqy = rotation.Y * rotation.Y;
            double sqz = rotation.Z * rotation.Z;

            hpr.Y = (float)Math.Atan2(2.0f * rotation.X * rotation.W + 2.0f * rotation.Y * rotation.Z, 1.0f - 2.0f * (sqz + sqw));
            // Math.Asin returns NaN if rounding pushes its argument past plus or minus 1.
            hpr.X = (float)Math.Asin(2.0f * (rotation.X * rotation.Z - rotation.W * rotation.Y));
            hpr.Z = (float)Math.Atan2(2.0f * rotation.X * rotation.Y + 2.0f * rotation.Z * rotation.W, 1.0f - 2.0f * (sqy + sqz));

            return hpr;
        }

        public void GlobalRotate(Vector3 amt)
        {

        }
    }
}
