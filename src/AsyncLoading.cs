/*
 * Persistent loading screen that shows the progress of the scene load held in the static
 * AsyncOperationObj. showme hides the plus buttons, records the bar's current scale and turns on
 * the loading camera, tint, bar, percentage text and label. Update then stretches the bar and
 * writes the percentage while that operation is set. OnLevelWasLoaded turns all of it off again.
 */
using UnityEngine;


public class AsyncLoading : MonoBehaviour
{

    [HideInInspector] 
    public static AsyncOperation AsyncOperationObj;
    private Vector3 progressBarLocalScale = Vector3.zero;
    public GameObject ProgressBar;
    public TextMesh ProgressStatus;
    private bool showLoading;
    public static string levelName = string.Empty;
    public GameObject progressBarBackimg;
    public GameObject asynCam;
    public static AsyncLoading obj;
    public GameObject AsynTint;
    public GameObject loadingTxt;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        obj = this;
    }

    void Start()
    {
    }

    /// <summary>
    /// AsyncOperationObj has to be assigned separately; until it is, Update leaves the bar
    /// untouched.
    /// </summary>
    public void showme()
    {
        PlusButtonsAPIExample.mee.HideButtons();
        progressBarLocalScale = ProgressBar.transform.localScale;
        
        asynCam.SetActive(true);
        AsynTint.SetActive(true);
        showLoading = true;
        ProgressBar.SetActive(true);
        ProgressStatus.gameObject.SetActive(true);
        progressBarBackimg.SetActive(true);
        loadingTxt.SetActive(true);
    }

    public void hideme()
    {
        
    }

    void hidemeNow()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (AsyncOperationObj != null && showLoading)
        {
            // Progress is multiplied by 1.15 and clamped, so 0.5 gives 0.575 (shown as 57%), and
            // any progress of 0.87 or more fills the bar at 100%. Only x is overwritten; y and z
            // keep the scale recorded in showme.
            progressBarLocalScale.x = (AsyncOperationObj.progress) * 1.15f;
            progressBarLocalScale.x = Mathf.Clamp(progressBarLocalScale.x, 0.0f, 1.0f);
            ProgressBar.transform.localScale = progressBarLocalScale;
            ProgressStatus.text = (((int)(progressBarLocalScale.x * 100.0f))).ToString() + "%";
        
        }
    }

    void OnLevelWasLoaded(int level)
    {
        
        Debug.Log("-------- asyn onLevelWasLoaded");
        // Records the bar's scale again at the end of the load.
        progressBarLocalScale = ProgressBar.transform.localScale;
        AsynTint.SetActive(false);
        showLoading = false;
        ProgressBar.SetActive(false);
        ProgressStatus.gameObject.SetActive(false);
        progressBarBackimg.SetActive(false);
        asynCam.SetActive(false);
        loadingTxt.SetActive(false);
    }
}
