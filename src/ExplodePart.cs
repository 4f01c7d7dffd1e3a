/*
 * Moves a part between two stored local poses. ApplyExplodeOffset clamps a fraction and
 * interpolates position, rotation and scale from the initial pose toward the final one. Both poses
 * are serialized, so they must be filled in the inspector or through the properties before the
 * first call.
 */
using UnityEngine;

public sealed class ExplodePart : MonoBehaviour
{
    [System.Serializable]
    public class TransformParams {
        public Vector3 Position;
        public Quaternion Rotation;
        public Vector3 Scale;
    }

    [SerializeField]
    private TransformParams m_finalTransform;
    [SerializeField]
    private TransformParams m_initialTransform;

    public TransformParams FinalTransform {
        get { return m_finalTransform; }
        set {  m_finalTransform = value;}
    }
    public TransformParams InitialTransform {
        get {return m_initialTransform; }
        set {m_initialTransform = value;}
    }

    public void ApplyExplodeOffset(float offset)
    {
        var transform = this.transform;

        // Keeps the part between the two poses: 1.5 becomes 1 (final pose) and -0.2 becomes 0
        // (initial pose).
        offset = Mathf.Clamp01(offset);

        transform.localPosition = Vector3.Lerp(InitialTransform.Position, FinalTransform.Position, offset);
        // Slerp turns rotation along the shortest arc at even speed, which a component-wise lerp
        // of the quaternion would not.
        transform.localRotation = Quaternion.Slerp(InitialTransform.Rotation, FinalTransform.Rotation, offset);
        transform.localScale = Vector3.Lerp(InitialTransform.Scale, FinalTransform.Scale, offset);
    }
}
