/*
 * Holds a physics body still while it is on layer 8 and records where it rests. Awake stores the
 * starting pose. Each Update on layer 8 zeroes the Rigidbody's motion, turns gravity off, restores
 * the stored rotation, clears StartButton's start flag and moves phy_gao_005's vrPanelControl onto
 * the body. On layer 0, originalPosition follows the body only while it is at or above height 0.6.
 * phy_gao_005_HandCtrl compares the body's position with originalPosition to tell whether it is
 * resting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public partial class GangChi : MonoBehaviour
{
    public static GangChi instance;

    /// <summary>
    /// originalPosition keeps moving with the body, while resetPosition keeps the position from
    /// Awake.
    /// </summary>
    public Vector3 originalPosition, resetPosition;
    public Quaternion originalRotation;

    private float stayDeskTime;

    private float x;
    private float y;
    bool isFirst = false;

    public Transform chengji;
    public Transform startButton;

    public Transform defeat;

    void Awake()
    {
        instance = this;
        originalPosition = transform.position;
        originalRotation = transform.rotation;
        resetPosition = transform.position;
    }

    void Update()
    {
        // Velocities are zeroed and gravity is turned off every frame, so the body stays where it
        // is held until its layer changes.
        if (gameObject.layer == 8)
        {
            originalPosition = transform.position;
            transform.rotation = originalRotation;
            if (StartButton.instance.isStart)
            {
                StartButton.instance.isStart = false;
            }
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().useGravity = false;
            phy_gao_005.instance.vrPanelControl.position = transform.position;
        }
        if (gameObject.layer == 0)
        {
            // For example, once the body falls to y 0.5, originalPosition stops updating and keeps
            // the last point it had at or above 0.6.
            if (transform.position.y >= 0.6f && originalPosition != transform.position)
            {
                originalPosition = transform.position;
            }
        }
    }
  

    public void OnCollisionEnter(Collision collision)
    {
        // Each collision starts its own coroutine, so several contacts queue several delayed
        // hides.
        StartCoroutine(Defeat());
    }

    IEnumerator Defeat()
    {
        yield return new WaitForSeconds(2f);
        defeat.gameObject.SetActive(false);
    }

    IEnumerator EndDrop()
    {
        yield return new WaitForSeconds(0.5f);
        StartButton.instance.isStart = false;
        startButton.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["复位"];
        StartButton.instance.vrstartText.text = Lab3D.languagesDic["复位"];
        StartButton.catchTime = 0;
    }
}
