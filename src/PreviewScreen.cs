/*
 * Shows one reward at a time on the preview vehicle: ShowReward builds a Resources path, loads the
 * Reward prefab, instantiates it and hands it to PreviewReward, which parents it under the
 * vehicle's m_AutoTop, applies its view scale and starts its animation. m_PrevReward holds the
 * live instance so the next call can kill it first.
 */
using UnityEngine;

public class PreviewScreen : MonoBehaviour
{
    public Vehicle m_PreviewVehicle;

    Reward m_PrevReward;

    void Start()
    {
        m_PreviewVehicle.AnimateAutoLoop();
    }

    Reward LoadReward(string rewardName)
    {
        return (Reward)Resources.Load(rewardName, typeof(Reward));
    }

    public void PreviewReward(Reward reward)
    {
        reward.transform.parent = m_PreviewVehicle.m_AutoTop.transform;
        reward.transform.localScale = reward.m_ViewScale;
        reward.gameObject.SetActive(true);
        reward.Animate();

    }

    public void KillCurrentReward()
    {
        if(m_PrevReward != null)
        {
            m_PrevReward.KillMe();
        }
    }

    public void ShowReward(string rewardName)
    {
        rewardName = "Rewards/" + rewardName;
        if(m_PrevReward != null)
        {
            m_PrevReward.KillMe();
        }

        Reward reward = LoadReward(rewardName);
        m_PrevReward = Instantiate(reward, Vector3.zero, Quaternion.identity);
        PreviewReward(m_PrevReward);
    }
}
