// Stand-in for the Unity engine: Transform and RectTransform, a real parent/child hierarchy with
// local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] public Vector3 localPosition;
        [NonSerialized] public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
            parentTransform = other.parentTransform;
        }

        internal void SetParentSilently(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return gameObject;
            foreach (Transform child in children.ToArray())
            {
                foreach (GameObject go in child.Subtree())
                {
                    yield return go;
                }
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                gameObject.isPrefab = newParent.gameObject.isPrefab;
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent != null ? newParent.lossyScale : Vector3.one;
                localScale = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            }
            Engine.RefreshActivation(gameObject);
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 parentScale = parentTransform != null ? parentTransform.lossyScale : Vector3.one;
                return Vector3.Scale(parentScale, localScale);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                return parentTransform.TransformPoint(localPosition);
            }
            set
            {
                localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            // Scale is applied per axis before the world rotation. Results therefore agree with
            // Unity except under a rotated parent with non-uniform scale, where Unity's matrix
            // produces shear and this stub does not.
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(Div(local.x, scale.x), Div(local.y, scale.y), Div(local.z, scale.z));
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        [NonSerialized] public Vector2 sizeDelta;
        [NonSerialized] public Vector2 anchorMin;
        [NonSerialized] public Vector2 anchorMax;
        [NonSerialized] public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            // This is just localPosition's x and y. Unity measures anchoredPosition from the
            // anchors' reference point using anchorMin, anchorMax and pivot, fields that affect
            // nothing in this stub.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
