using UnityEngine;

public class CameraController : MonoBehaviour
{
    private Animation anima;

    public float m_nowcameracount;  //主相机镜头切换开始时的进度值
    public float m_cameracount;     //主相机镜头切换结束时的进度值

    private bool changescreen = false;

    // Use this for initialization
    void Start ()
    {
        anima = this.GetComponent<Animation>();
     }

    //用来切换镜头的函数
    public void ChangePosition(float nowcameracount, float cameracount)
    {
        m_nowcameracount = nowcameracount;
        m_cameracount = cameracount;
        changescreen = true;
    }

    // Update is called once per frame
    void Update ()
    {
        if (this.changescreen)
        {
            // Stops once the eased value has reached the end value.
            float a = Tweener.SpringLerp(this.m_nowcameracount, this.m_cameracount, 5f, Time.deltaTime);
            this.m_nowcameracount = a;
            // Samples the Animation component's default clip, so Start must have run.
            this.anima.clip.SampleAnimation(this.gameObject, a);
            if (Mathf.Approximately(a, this.m_cameracount))
            {
                this.changescreen = false;
            }
        }
    }
}
