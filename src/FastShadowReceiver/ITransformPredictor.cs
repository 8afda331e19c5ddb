/*
 * Contract for objects that estimate how much position and Euler angles change next frame, each
 * returned as a Bounds range.
 */
using UnityEngine;

namespace FastShadowReceiver
{
    public interface ITransformPredictor
    {
        Bounds PredictNextFramePositionChanges();
        Bounds PredictNextFrameEulerAngleChanges();
    }
}
