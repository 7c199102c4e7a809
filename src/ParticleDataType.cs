using UnityEngine.Assertions;

namespace EasyMotion2D
{
    /// <summary>
    /// 粒子数据模式
    /// 包括固定值，粒子dt间隔的曲线，粒子生命值间隔的曲线，固定值，在一定区间内的随机值
    /// </summary>
    public enum ParticleDataType
    {
        /// <summary>
        /// 固定数值
        /// </summary>
        Constant,
        /// <summary>
        /// dt曲线
        /// </summary>
        Curve,
        /// <summary>
        /// 粒子当前生命时间t占总生命长度的比值的值的曲线
        /// </summary>
        OneCurve,
        /// <summary>
        /// 随机固定值，在限定的区间内
        /// </summary>
        RandomConstant,
        /// <summary>
        /// 一个随机固定值，适用于dt、t两个维度的值需要随机处理的情况
        /// </summary>
        RandomOneConstant
    }
}
