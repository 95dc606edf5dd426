/*
 * Keeps a model's position, orientation and scale and turns them into a world matrix for drawing.
 * Orientation lives in one of two forms: yaw/pitch/roll angles, or explicit forward/up/right
 * vectors. Any call that works on the vectors or the rotation offsets switches the object from
 * angles to vectors, and nothing here switches it back. Update rebuilds the translation, rotation,
 * scale and world matrices each frame while the object is active. Draw then renders the model
 * either through its BasicEffects or through a cloned custom effect that ChangeBasicToHighLight
 * swaps into every mesh part.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Crisis
{
    public class GameObject
    {
        /// <summary>
        /// The two ways the orientation can be stored; rotationbuilding says which one
        /// UpdateWorldMatrix and the getters read.
        /// </summary>
        protected enum RotMatrixBuildMethod 
        { 
            Hpr, 
            ForwardUpRight 
        }

        protected GraphicsDevice graphicsDevice;
        protected ContentManager content;

        /// <summary>
        /// Starts as Hpr or ForwardUpRight, depending on the constructor used.
        /// </summary>
        protected RotMatrixBuildMethod rotationbuilding;

        protected Vector3 position;
        /// <summary>
        /// X is yaw, Y is pitch and Z is roll, in radians, as fed to Matrix.CreateFromYawPitchRoll;
        /// the rotation matrix is built from it only in Hpr mode.
        /// </summary>
        protected Vector3 hpr;
        /// <summary>
        /// Forward/up/right basis, read only in ForwardUpRight mode; the three are written straight
        /// into the rotation matrix rows.
        /// </summary>
        protected Vector3 direction;
        protected Vector3 up;
        protected Vector3 right;
        protected Vector3 scale;

        /// <summary>
        /// The position offsets are added to the translation at each rebuild and never change
        /// position itself; the local one is turned by the current rotation first.
        /// </summary>
        private Vector3 localposoffset;
        private Vector3 globalposoffset;
        /// <summary>
        /// The rotation offsets are applied on top of direction/up/right at each rebuild, without
        /// changing the stored vectors.
        /// </summary>
        private Vector3 localrotoffset;
        private Vector3 globalrotoffset;

        public bool IsActive
        {
            get { return isActive; }
        }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public Vector3 Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public Vector3 LocalPosOffSet
        {
            get { return localposoffset; }
            set { localposoffset = value; }
        }
        public Vector3 GlobalPosOffSet 
        {
            get { return globalposoffset; }
            set { globalposoffset = value; }
        }
        public Vector3 LocalRotOffset
        {
            get { return localrotoffset; }
            // UpdateWorldMatrix applies rotation offsets only in ForwardUpRight mode, so an object
            // still in Hpr mode first captures its current basis and then switches mode.
            set 
            { 
                localrotoffset = value;
                if (rotationbuilding == RotMatrixBuildMethod.Hpr)
                {
                    direction = GetDirection();
                    up = GetUp();
                    right = GetRight();
                    rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
                }
            }
        }
        public Vector3 GlobalRotOffset
        {
            get { return globalrotoffset; }
            set 
            { 
                globalrotoffset = value;
                if (rotationbuilding == RotMatrixBuildMethod.Hpr)
                {
                    direction = GetDirection();
                    up = GetUp();
                    right = GetRight();
                    rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
                }
            }
        }

        /// <summary>
        /// All four matrices are rebuilt together by UpdateWorldMatrix; between rebuilds they lag
        /// any changes made through the setters.
        /// </summary>
        protected Matrix worldmatrix;
        protected Matrix translationmatrix;
        protected Matrix rotationmatrix;
        private Matrix scalematrix;

        public Matrix WorldMatrix
        { 
            get { return worldmatrix; }
        }
        public Matrix TranslationMatrix
        {
            get { return translationmatrix; }
        }
        public Matrix RotationMatrix
        {
            get { return rotationmatrix; }
        }
        public Matrix ScaleMatrix
        {
            get { return scalematrix; }
        }

        protected Model objectmodel;
        protected ShaderUse currentshaderuse;
        protected Effect currentshader;

        protected bool isActive = true;

        /// <summary>
        /// Builds an object whose orientation is given as yaw/pitch/roll angles.
        /// </summary>
        public GameObject(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inObjectModel, Effect shader = null, ShaderUse inshaderdrawmethod = ShaderUse.Basic)
        {
            this.position = inPosition;
            this.hpr = inHpr;
            this.scale = inScale;
            this.objectmodel = inObjectModel;
            this.rotationbuilding = RotMatrixBuildMethod.Hpr;

            // Builds the matrices right away, so translationmatrix and worldmatrix are valid
            // before the first Update.
            UpdateWorldMatrix();

            currentshaderuse = inshaderdrawmethod;
            currentshader = shader;
            // Shader use stays Basic unless the model and shader are both present and the effects
            // are actually swapped to the highlight effect.
            currentshaderuse = ShaderUse.Basic;
            if (inshaderdrawmethod == ShaderUse.HighLight && objectmodel != null && shader != null)
            {
                ChangeBasicToHighLight(objectmodel, shader);
                currentshaderuse = ShaderUse.HighLight; 
            }
        }

        public GameObject(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inObjectModel, Effect shader = null, ShaderUse inshaderdrawmethod = ShaderUse.Basic)
        {
            this.position = inPosition;
            this.direction = inDirection;
            this.up = inUp;
            // Right is Forward × Up; for example (0,0,-1) × (0,1,0) = (1,0,0), the standard right
            // vector.
            this.right = Vector3.Cross(inDirection, inUp);
            this.scale = inScale;
            this.objectmodel = inObjectModel;
            this.rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;

            UpdateWorldMatrix();

            currentshaderuse = inshaderdrawmethod;
            currentshader = shader;
            currentshaderuse = ShaderUse.Basic;
            if (inshaderdrawmethod == ShaderUse.HighLight && objectmodel != null && shader != null)
            {
                ChangeBasicToHighLight(objectmodel, shader);
                currentshaderuse = ShaderUse.HighLight;
            }
        }

        //Update
        public virtual void Update(GameTime gameTime)
        {
            if (isActive)
            {
                UpdateWorldMatrix();
            }
        }

        public virtual void Draw(GameTime gameTime, Matrix inView, Matrix inProjection)
        {
            if (objectmodel == null)
            {
                return;
            }
            if (currentshaderuse == ShaderUse.HighLight)
            {
                DrawModelWithHighLightEffect(objectmodel, worldmatrix, inView, inProjection);
            }
            else
            {
                DrawBasicModel(objectmodel, worldmatrix, inView, inProjection);
            }

        }

        //Utility

        private void UpdateWorldMatrix()
        {
            translationmatrix = Matrix.CreateTranslation(position);
            if (localposoffset != Vector3.Zero)
            {
                translationmatrix.Translation += Vector3.Transform(localposoffset, rotationmatrix);
            }
            if (globalposoffset != Vector3.Zero)
            {
                translationmatrix.Translation += globalposoffset;
            }

            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                rotationmatrix = Matrix.CreateFromYawPitchRoll(hpr.X, hpr.Y, hpr.Z);

            }
            else if (rotationbuilding == RotMatrixBuildMethod.ForwardUpRight)
            {
                // Starting from identity keeps the fourth row and column as 0,0,0,1, so the matrix
                // holds rotation only.
                rotationmatrix = Matrix.Identity;
                rotationmatrix.Forward = direction;
                rotationmatrix.Up = up;
                rotationmatrix.Right = right;

                if (localrotoffset != Vector3.Zero || globalrotoffset != Vector3.Zero)
                {
                    Vector3 newdir = Vector3.Zero;
                    Vector3 newup = Vector3.Zero;
                    Vector3 newright = Vector3.Zero;

                    if (localrotoffset != Vector3.Zero)
                    {
                        // Turns the basis about its own axes: Z rolls about direction, X yaws
                        // about up, Y pitches about right.
                        rotationmatrix = (Matrix.CreateFromAxisAngle(direction, localrotoffset.Z) * Matrix.CreateFromAxisAngle(up, localrotoffset.X) * Matrix.CreateFromAxisAngle(right, localrotoffset.Y));
                        newdir = Vector3.TransformNormal(direction, rotationmatrix);
                        newup = Vector3.TransformNormal(up, rotationmatrix);
                        newdir.Normalize();
                        newup.Normalize();
                        // Re-orthogonalises the basis: right = dir × up, then up = right × dir.
                        // For example, right (1,0,0) × dir (0,0,-1) gives up (0,1,0) again,
                        // perpendicular to both.
                        newright = Vector3.Cross(newdir, newup);

                        newup = Vector3.Cross(newright, newdir);
                    }
                    if (globalrotoffset != Vector3.Zero)
                    {
                        // The global offset turns about the fixed world axes, and it is applied
                        // after any local offset, to the already-offset basis.
                        rotationmatrix = (Matrix.CreateFromAxisAngle(Vector3.Forward, globalrotoffset.Z) * Matrix.CreateFromAxisAngle(Vector3.Up, globalrotoffset.X) * Matrix.CreateFromAxisAngle(Vector3.Right, globalrotoffset.Y));
                        if (localrotoffset != Vector3.Zero)
                        {
                            newdir = Vector3.TransformNormal(newdir, rotationmatrix);
                            newup = Vector3.TransformNormal(newup, rotationmatrix);
                        }
                        else
                        {
                            newdir = Vector3.TransformNormal(direction, rotationmatrix);
                            newup = Vector3.TransformNormal(up, rotationmatrix);
                        }
                    }
                    // Normalise and rebuild right and up once more, so the rows written back form
                    // a unit, perpendicular basis whichever offsets ran.
                    newdir.Normalize();
                    newup.Normalize();
                    newright = Vector3.Cross(newdir, newup);
                    newup = Vector3.Cross(newright, newdir);

                    rotationmatrix.Forward = newdir;
                    rotationmatrix.Up = newup;
                    rotationmatrix.Right = newright;
                }
            }

            scalematrix = Matrix.CreateScale(scale);
            worldmatrix = Matrix.Identity;
            // Row vectors mean the point is scaled, then rotated, then moved. With scale 2 and
            // position (10,0,0), model point (1,0,0) becomes (2,0,0), is rotated, then has 10
            // added to X.
            worldmatrix = scalematrix * rotationmatrix * translationmatrix * worldmatrix;
        }

        //Drawing Functions
        protected void DrawBasicModel(Model model, Matrix world, Matrix view, Matrix projection)
        {
            // Absolute bone transforms place each mesh relative to the model root before the
            // object's world matrix is applied.
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in model.Meshes)
            {
                // Each effect is cast to BasicEffect, so this path needs every effect in the model
                // still to be a BasicEffect.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = view;
                    effect.Projection = projection;
                }

                mesh.Draw();
            }
        }

        protected void ChangeBasicToHighLight(Model model, Effect replacementEffect)
        {
            // Maps each original effect to its clone, so an effect shared by several mesh parts or
            // meshes is cloned only once.
            Dictionary<Effect, Effect> toReplace = new Dictionary<Effect, Effect>();
            Effect newEffect;

            foreach (ModelMesh mesh in model.Meshes)
            {
                // Stops the whole conversion as soon as a mesh's first effect has the exact
                // runtime type Effect, leaving that mesh and the ones after it as they are.
                if (mesh.Effects[0].GetType() == typeof(Effect))
                    return;
                foreach (BasicEffect effect in mesh.Effects)
                {
                    if (!toReplace.ContainsKey(effect))
                    {
                        newEffect = replacementEffect.Clone();
                        // Carries the BasicEffect's texture into the clone, which must expose a
                        // Texture parameter.
                        newEffect.Parameters["Texture"].SetValue(effect.Texture);


                        toReplace.Add(effect, newEffect);
                    }
                }
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // Every part's effect was added to the map in the loop above, so this lookup
                    // finds it.
                    part.Effect = toReplace[part.Effect];
                }
            }
        }

        protected void DrawModelWithHighLightEffect(Model model, Matrix world, Matrix view, Matrix projection)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    // The highlight effect must expose World, View, Projection and
                    // WorldInverseTranspose parameters.
                    effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    // The inverse transpose keeps normals perpendicular to surfaces when the world
                    // matrix has non-uniform scale.
                    effect.Parameters["WorldInverseTranspose"].SetValue(Matrix.Transpose(Matrix.Invert(transforms[mesh.ParentBone.Index] * world)));
                }
                mesh.Draw();
            }
        }

        //Getters
        public Vector3 GetHpr()
        {
            // In Hpr mode this returns the stored angles; in vector mode it derives angles from
            // the last built rotation matrix, which includes any rotation offsets.
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                return hpr;
            }
            else
            {
                Quaternion rotation;
                Vector3 decomposedscale;
                Vector3 trans;
                // Only the quaternion is used; the matrix holds no translation, and its scale
                // should be one.
                rotationmatrix.Decompose(out decomposedscale, out rotation, out trans);
                double sqw = rotation.W * rotation.W;
                double sqy = rotation.Y * rotation.Y;
                double sqz = rotation.Z * rotation.Z;

                Vector3 ReturnValue;
                ReturnValue.Y  = (float)Math.Atan2(2f * rotation.X * rotation.W + 2f * rotation.Y * rotation.Z, 1 - 2d * (sqz + sqw));
                ReturnValue.X = (float)Math.Asin(2f*(rotation.X * rotation.Z - rotation.W * rotation.Y));
                ReturnValue.Z = (float)Math.Atan2(2f * rotation.X * rotation.Y + 2f * rotation.Z * rotation.W, 1 - 2d * (sqy + sqz));
                return ReturnValue;
            }
        }

        public Vector3 GetDirection()
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                // Comes from the matrix of the last rebuild, so after SetHpr it shows the old
                // angles until the next Update.
                return Vector3.TransformNormal(Vector3.Forward, rotationmatrix);
            }
            else
            {
                return direction;
            }
            
        }

        public Vector3 GetUp()
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                return Vector3.TransformNormal(Vector3.Up, rotationmatrix);
            }
            else
            {
                return up;
            }
        }

        public Vector3 GetRight()
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                return Vector3.TransformNormal(Vector3.Right, rotationmatrix);
            }
            else
            {
                return right;
            }
        }

        //Setters
        public void SetHpr(Vector3 inhpr)
        {
            // In Hpr mode only the angles change, and the matrix follows at the next rebuild. In
            // vector mode the basis is recomputed from the angles at once, and the object stays in
            // vector mode.
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                hpr = inhpr;
            }
            else
            {
                hpr = inhpr;
                rotationmatrix = Matrix.CreateFromYawPitchRoll(hpr.X, hpr.Y, hpr.Z);
                this.direction = Vector3.TransformNormal(Vector3.Forward, rotationmatrix);
                this.up = Vector3.TransformNormal(Vector3.Up, rotationmatrix);
                this.right = Vector3.TransformNormal(Vector3.Right, rotationmatrix);
            }
        }

        public void SetDirection(Vector3 inDirection)
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                // Keeps the current up and derives right from it; up is not re-orthogonalised
                // against the new direction.
                this.up = GetUp();
                this.direction = inDirection;
                this.right = Vector3.Cross(inDirection, up);
                rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
                
            }
            else
            {
                this.direction = inDirection;
                this.right = Vector3.Cross(direction, up);
            }
            
        }

        public void SetUp(Vector3 inUp)
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                this.up = inUp;
                // Keeps the current direction and derives right from it; direction is not
                // re-orthogonalised against the new up.
                this.direction = GetDirection();
                this.right = Vector3.Cross(direction, up);
                rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
            }
            else
            {
                this.up = inUp;
                this.right = Vector3.Cross(direction, up);
            }
            
        }

        public void SetRight(Vector3 inRight)
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                this.right = inRight;
                this.up = GetUp();
                // Direction = Up × Right; for example (0,1,0) × (1,0,0) = (0,0,-1), the standard
                // forward vector.
                this.direction = Vector3.Cross(up, right);
                rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
            }
            else
            {
                this.right = inRight;
                this.direction = Vector3.Cross(up, right);
            }
        }

        //Movers
        public void LocalTranslate(Vector3 amt)
        {
            // Moves along the object's own axes using the last built rotation; for example, amt
            // (0,0,-1) moves one unit along its forward vector.
            this.position += Vector3.TransformNormal(amt, rotationmatrix);
        }

        public void GlobalTranslate(Vector3 amt)
        {
            this.position += amt;
        }

        public void LocalRotate(Vector3 amt)
        {
            // Rotating about its own axes needs the vector form, so an object still in Hpr mode
            // converts first.
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                up = GetUp();
                direction = GetDirection();
                right = GetRight();
                rotationbuilding = RotMatrixBuildMethod.ForwardUpRight;
            }

            // Same axis order as the local rotation offset, followed by the same normalise and
            // cross re-orthogonalisation.
            Matrix rotmatrix = Matrix.CreateFromAxisAngle(direction, amt.Z) * Matrix.CreateFromAxisAngle(up, amt.X) * Matrix.CreateFromAxisAngle(right, amt.Y);
            direction = Vector3.TransformNormal(direction, rotmatrix);
            up = Vector3.TransformNormal(up, rotmatrix);
            direction.Normalize();
            up.Normalize();
            right = Vector3.Cross(direction, up);
            up = Vector3.Cross(right, direction);
        }

        public void GlobalRotate(Vector3 amt)
        {
            if (rotationbuilding == RotMatrixBuildMethod.Hpr)
            {
                // In Hpr mode a global rotation just adds to the stored angles.
                hpr += amt;
            }
            else
            {
                // Turns about the fixed world axes, in the same Z, X, Y order as the global
                // rotation offset.
                Matrix rotmatrix = Matrix.CreateFromAxisAngle(Vector3.Forward, amt.Z) * Matrix.CreateFromAxisAngle(Vector3.Up, amt.X) * Matrix.CreateFromAxisAngle(Vector3.Right, amt.Y);
                direction = Vector3.TransformNormal(direction, rotmatrix);
                up = Vector3.TransformNormal(up, rotmatrix);
                direction.Normalize();
                up.Normalize();
                right = Vector3.Cross(direction, up);
                up = Vector3.Cross(right, direction);
            }
        }

        //Function To Change Member Variables
        public void SetModel(Model inModel)
        {
            this.objectmodel = inModel;
            // A new model gets the highlight effect only when highlight use is already on and a
            // shader is stored.
            if (currentshaderuse == ShaderUse.HighLight && objectmodel != null && currentshader != null)
            {
                ChangeBasicToHighLight(objectmodel, currentshader);
            }
        }

        public void SetShader(Effect shader, ShaderUse inshaderuse)
        {
            // Only HighLight is accepted; any other value throws. The shader is stored only when
            // the model and shader are both present.
            if (inshaderuse == ShaderUse.HighLight)
            {
                currentshaderuse = inshaderuse;
                if (objectmodel != null && shader != null)
                {
                    ChangeBasicToHighLight(objectmodel, shader);
                    currentshader = shader;
                }
            }
            else
            {
                throw (new System.Exception("Changing to Basic Shader is not yet implemented"));
            }
        }

        public virtual void DISABLE()
        {
            isActive = false;
        }
    }
}
