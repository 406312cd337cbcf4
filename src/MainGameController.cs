/*
 * Tracks the evils in play as two index-aligned lists, the evil objects and their PluckySource
 * objects, which are added and cleared together. StopAll ends every child of EvilCircle and
 * empties both lists. Back resets the audio registry and returns to the Main scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGameController : MonoBehaviour
{
    /// <summary>
    /// Makes a call to StopAll that arrives while it is already running return at once.
    /// </summary>
    bool _startStop;
    public GameObject EvilCircle;
    List<GameObject> _evils = new List<GameObject>();
    List<GameObject> _source = new List<GameObject>();

    public List<GameObject> GetEvilList()
    {
        return _evils;
    }

    public List<GameObject> GetSourceEvil()
    {
        return _source;
    }

    public void AddToList(GameObject obj)
    {
        _evils.Add(obj);
        // Kept at the same index as its evil in _evils.
        _source.Add(obj.GetComponent<RootPluckyController>().PluckySource);
    }

    public void ClearList()
    {
        // Cleared in place, so lists handed out earlier by GetEvilList keep tracking this controller.
        _evils.Clear();
        _source.Clear();
    }

    public void StopAll()
    {
        if (_startStop)
            return;

        _startStop = true;
        int count = EvilCircle.transform.childCount;
        // Destroy takes effect at the end of the frame, so childCount and the GetChild indices
        // stay valid throughout the loop.
        for (int i = 0; i < count; i++)
        {
            RootPluckyController root = EvilCircle.transform.GetChild(i).gameObject.GetComponent<RootPluckyController>();
            if (root != null)
            {
                // A child with a controller is sent Stop and left for that controller to handle; a
                // child without one is destroyed.
                if (root.controller != null)
                    root.controller.SendMessage("Stop");
                else
                    Destroy(EvilCircle.transform.GetChild(i).gameObject);
            }
            else
            {
                Destroy(EvilCircle.transform.GetChild(i).gameObject);
            }
        }
        ClearList();
        _startStop = false;
    }

    public void Back()
    {
        if (AudioManager.Instance != null)
        {
            // Sources in the next scene may reuse names, and registration ignores names it already
            // holds, so the registry is emptied first; autoplay is turned back on so their music
            // starts.
            AudioManager.Instance.EnableAutoPlayMusic();
            AudioManager.Instance.ResetAllSources();
        }
        Application.LoadLevel("Main");
        IADBannerController.Instance.Show();
    }
}
