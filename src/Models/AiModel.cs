using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
namespace VelreVio.AirHockey.Models
{
    /// <summary>
    /// This enum shows the appropriate AI Posture.
    /// 
    /// Defense should be evoked when the puck is within the boundary.
    /// Block should be evoked when the puck is moving towards its side, but it going to miss the mallet
    /// Strike happens when Puck is moving towards the Ai's side to strike it.
    /// </summary>
    public class AiModel : SpringModel
    {
        /// <summary>
        /// The checks in CalculatePosture run in order, and the first match decides the posture.
        /// </summary>
        private enum MovementPosture { Defense, Block, Strike };
        private MovementPosture _currentPosture;

        public AiModel(PhysicsSimulator physicsSimulator)
        {
            this._physicsSimulator = physicsSimulator;
            this._currentPosture = MovementPosture.Defense;
        }

        /// <summary>
        /// Calculates the Ai's posture
        /// </summary>
        /// <param name="puckPosition"> Position of the puck </param>
        /// <param name="malletPosition"> Position of the mallet </param>
        /// <param name="puck"> Puck geom </param>
        /// <param name="tableWidth"> Width of the table.</param>
        public void CalculatePosture(Geom puckGeom, Vector2 malletPosition, Vector2 goalPosition, float tableWidth)
        {
            //  Check if the puck is in the middle of the table -- Defend
            if (puckGeom.Position.X <= tableWidth * 0.4f)
            {
                // With a table width of 120, any puck at x ≤ 48 sends the mallet home.
                this._currentPosture = MovementPosture.Defense;
                return;
            }

            //  Check if the puck is already past the mallet  -- Defend
            if (puckGeom.Position.X > malletPosition.X && puckGeom.Position.X > tableWidth * 0.95f)
            {
                // With a width of 120, this means the puck is beyond x = 114 and behind the
                // mallet, so the mallet returns home instead of chasing it.
                this._currentPosture = MovementPosture.Defense;
                return;
            }

            //  Check if the puck is moving towards the AI and is about to hit the mallet -- Strike            
            if(puckGeom.Body.LinearVelocity.X < 0.05 && puckGeom.Position.X < malletPosition.X
                && MathHelper.Distance(puckGeom.Position.X, malletPosition.X) < 21)
            {
                // This matches a puck that is slow or moving toward lower X, lies in front of the
                // mallet, and is within 21 units of it in X.
                this._currentPosture = MovementPosture.Strike;
                return;
            }

            //  Check if the puck is moving towards the AI and is going to miss the mallet -- Strike            
            if (puckGeom.Position.X < malletPosition.X && puckGeom.Body.LinearVelocity.X != 0.0f && puckGeom.Body.LinearVelocity.Y != 0.0f &&
                (System.Math.Abs(puckGeom.Body.LinearVelocity.X) / System.Math.Abs(puckGeom.Body.LinearVelocity.Y) < 0.2) &&
                MathHelper.Distance(puckGeom.Position.X, malletPosition.X) < 21 && puckGeom.Position.X <= tableWidth * 0.65f)
            {
                // The nonzero checks keep the ratio from dividing by zero. A ratio below 0.2, such
                // as vx 1 and vy 10 giving 0.1, means the puck moves mostly along Y. It must also
                // be in front of the mallet, within 21 units in X and at no more than 65% of the
                // width.
                this._currentPosture = MovementPosture.Strike;
                return;
            }

            //  Else reset to the defense position -- Block
            else
            {
                // Block is chosen for every case not caught above.
                this._currentPosture = MovementPosture.Block;
            }

            return;
        }

        /// <summary>
        /// This function calculates the target position to move to, depending on AI's posture.
        /// </summary>
        /// <param name="puckPosition">Position of the puck.</param>
        /// <param name="malletPosition">Position of the AI mallet.</param>
        public void CalculateTargetPosition(Geom puckGeom, Vector2 malletPosition, Vector2 goalPosition)
        {
            // _currentPosture only ever holds one of the three postures, so this zero vector is
            // always replaced.
            Vector2 position = new Vector2(0, 0);

            if (_currentPosture == MovementPosture.Defense)
            {
                position = getTargetPositionForDefense();
            }
            else if (_currentPosture == MovementPosture.Block)
            {
                position = getTargetPositionForBlock(puckGeom, goalPosition);
            }
            else if (_currentPosture == MovementPosture.Strike)
            {
                position = getTargetPositionforStrike(puckGeom, malletPosition);
            }

            //moves the target
            moveTarget(position);
        }

        private Vector2 getTargetPositionForDefense()
        {
            return AiMalletModel.StartingPosition;
        }

        private Vector2 getTargetPositionForBlock(Geom puckGeom, Vector2 goalPosition)
        {
            //  Make an imaginary line between the center of the Goal and the puck, and move to the 3/4's mark between the goal and the puck
            float lerpX = MathHelper.Lerp(goalPosition.X, puckGeom.Position.X, 0.75f);
            // For example, with the goal at (120, 39) and the puck at (80, 20), the target is (90,
            // 24.75), three quarters of the way from the goal to the puck.
            float lerpY = MathHelper.Lerp(goalPosition.Y, puckGeom.Position.Y, 0.75f);
            Vector2 position = new Vector2(lerpX, lerpY);
            return position;
        }

        private Vector2 getTargetPositionforStrike(Geom puckGeom, Vector2 malletPosition)
        {
            //  Make an imaginary line between the center of the Mallet and the Puck, and move 1.5 times towards, striking the puck
            float lerpX = MathHelper.Lerp(malletPosition.X, puckGeom.Position.X, 1.5f);
            // A factor of 1.5 extrapolates past the puck. With the mallet at (100, 40) and the
            // puck at (90, 30), the target is (85, 25), so the spring drives the mallet through
            // the puck.
            float lerpY = MathHelper.Lerp(malletPosition.Y, puckGeom.Position.Y, 1.5f);
            Vector2 position = new Vector2(lerpX, lerpY);
            return position;
        }
        
        private void moveTarget(Vector2 targetVector)
        {
            // Only the spring anchor moves here. The mallet follows through spring force over
            // later simulator steps.
            this.WorldPosition = targetVector;
        }
    }
}
