/*
 * Moves the main camera toward m_tTarget and back with DOTween, raising OnPlayOver when each
 * rotation tween completes. Start waits frame by frame for Camera.main, parents this object to it
 * with an identity local transform, and records the camera's local pose in DEf. Play aims this
 * child at the target to get the new rotation, then tweens rotation and position over m_fTime1 on
 * curve m_ac. PlayBack tweens back to the pose in DEf. Calling either before Start has found the
 * camera leaves m_camMain null.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.Events;
public class GuideCamCtrl : MonoBehaviour
{
    /// <summary>
    /// 相机控制类
    /// </summary>
    //1.需要什么参数:移动速度    动画曲线    相机固定对象  终点位置        相机父物体  运动完成回调
    //2.需要什么功能:运动       退回
    //3.需要哪些组件:引导摄像机  目标对象    移动动画属性  旋转动画属性    回调函数
#region 引导摄像机使用守则
    #region 1:准备
    //1.新建空物体作为子物体->必须先建立相机MainCamera,否则无法克隆
    //2.基本信息包含 目标位置target   动画曲线AnimationCurve->可以在编辑器内部赋值,顾方便起见,应该先存储进原始数据  还有回调方法在Inspector面板赋值
    #endregion 
    #region 2调用方法
    //1.父类相机                    Camera
    //2.摄像机移动的固定位置         Transform CamTar
    //3.目标固定位置                Transform Target
    //4.移动的时间                  float m_fTime1 = 5;
    //5.停止距离                    float m_fStopDis = 10;(距离越大,相机离得越远)
    //6.回调函数OnPlayOver          UnityEvent OnPlayOver

    //7.三个主要方法                1) OnPlayOver.AddListener();//添加监听  这两个需要成对出现
    //                              2) OnPlayOver.RemoveAllListeners();//清空监听器
    //                              3) public void Play(); 启动移动
    //                              4) public void PlayBack();都在播放前监听,在退出时停止监听
    //8.执行顺序                    加载->延时加载(为了获取主相机位置,确定默认值)->Play()->PlayBack->回到刚开始的相机位置
    #endregion
#endregion
    public Camera m_camMain;
    [Space(10)]
    public Transform m_tTarget;
    public AnimationCurve m_ac;
    public Tweener tRot;
    public Tweener tMov;
    public UnityEvent OnPlayOver;
    /// <summary>
    /// The camera's local pose at startup, which PlayBack returns to; only Pos and Rot are read.
    /// </summary>
    public TranInfo DEf = new TranInfo();
    public TranInfo CamTar = new TranInfo();
    [Space(10)]
    public float m_fTime1 = 5;
    [Space(10)]
    public float m_fStopDis = 10;
    IEnumerator Start()
    {
        do
        {
            // Yielding first means Start always waits at least one frame before looking for
            // Camera.main.
            yield return null;
            m_camMain = Camera.main;
        }
        while (m_camMain == null);
        // With an identity local transform, this child's LookAt rotation is exactly the turn the
        // camera needs, relative to the camera.
        transform.SetParent(m_camMain.transform);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        DEf.Pos = m_camMain.transform.localPosition;
        DEf.Rot = m_camMain.transform.localRotation;
        DEf.Sca = m_camMain.transform.localScale;
    }

    /// <summary>
    /// RemoveAllListeners drops listeners added in code, but not those assigned in the Inspector.
    /// </summary>
    public void ClearCallBack()
    {
        OnPlayOver.RemoveAllListeners();
    }
    public void Play()
    {
        transform.LookAt(m_tTarget);
        // Camera local rotation times the child's local rotation gives the camera's new local
        // rotation facing the target.
        CamTar.Rot = m_camMain.transform.localRotation * transform.localRotation;
        Vector3 v_cha = m_tTarget.position - m_camMain.transform.position;
        tRot = m_camMain.transform.DOLocalRotateQuaternion(CamTar.Rot, m_fTime1);
        // The stop point lies m_fStopDis units short of the target, on the line from the camera.
        // Example: camera (0,0,0), target (0,0,30) and distance 10 give (0,0,20).
        Vector3 v_move = m_tTarget.position - m_fStopDis * v_cha.normalized;
        tMov = m_camMain.transform.DOMove(v_move, m_fTime1);
        tRot.SetEase(m_ac);
        tMov.SetEase(m_ac);
        tRot.OnStart(
            () =>
            {
                tMov.Play();
            });
        // Both tweens share m_fTime1, so OnPlayOver fires as the movement ends too.
        tRot.OnComplete(
            () =>
            {
                OnPlayOver.Invoke();
            });
    }
    public void PlayBack()
    {
        tRot = m_camMain.transform.DOLocalRotateQuaternion(DEf.Rot, m_fTime1);
        tMov = m_camMain.transform.DOLocalMove(DEf.Pos, m_fTime1);
        tRot.SetEase(m_ac);
        tMov.SetEase(m_ac);
        tRot.OnStart(
            () =>
            {
                tMov.Play();
            });
        tRot.OnComplete(
            () =>
            {
                OnPlayOver.Invoke();
            });
    }
}
