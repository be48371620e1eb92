/*
 * Each LateUpdate moves the camera to the target plus the current view's offset, turned by the
 * target's rotation. A first-person view jumps there and copies the target's rotation; any other
 * view eases in and looks at the target. Views are matched by name, with the first match winning,
 * and ChangeCameraByName ignores names it can't find.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level camera: follows its target with the offset of the current view.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    [System.Serializable]
    public class CameraView
    {
        public string name;
        public bool isFirstPerson;
        public Vector3 offset;
    }

    public Transform target;
    public List<CameraView> views = new List<CameraView>();
    public string nowView;
    public float followSpeed = 10;

    public CameraView ReturnCamera(string viewName)
    {
        return views.Find(v => v.name == viewName);
    }

    public void ChangeCameraByName(string viewName)
    {
        if (ReturnCamera(viewName) != null)
        {
            nowView = viewName;
        }
    }

    void LateUpdate()
    {
        CameraView view = ReturnCamera(nowView);
        if (target == null || view == null)
        {
            return;
        }
        Vector3 wanted = target.position + target.rotation * view.offset;
        // At followSpeed 10 and a 0.02 s frame, the camera closes a fifth of the remaining gap
        // each frame; unscaled time keeps it moving while the game is paused.
        transform.position = view.isFirstPerson ? wanted : Vector3.Lerp(transform.position, wanted, followSpeed * Time.unscaledDeltaTime);
        if (!view.isFirstPerson)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = target.rotation;
        }
    }
}
