/*
 * Holds a battle's live bullets. Add builds one for a caster and an attack, Update drops disposed
 * bullets and updates the rest, and Clear disposes every remaining bullet without destroy hits or
 * effects.
 */
using System.Collections.Generic;

/// <summary>
/// 子弹管理器
///     为提高性能，回收Dispose()的Bullet，将其从列表中删除
/// </summary>
public class BulletManager
{
    private readonly List<Bullet> mBullets = new List<Bullet>();

    public List<Bullet> AllBullets
    {
        get { return mBullets; }
    }

    /// <summary>
    /// 更新所有子弹的逻辑
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        // Walking backward keeps indices valid across RemoveAt. A bullet that is disposed during
        // its own update is removed on the next Update.
        for (int i = mBullets.Count - 1; i >= 0; i--)
        {
            if (mBullets[i].IsDisposed)
            {
                mBullets.RemoveAt(i);
                continue;
            }
            mBullets[i].Update(deltaTime);
        }
    }

    public void Add(Fighter caster, SkillActionAttackInfo attackInfo)
    {
        Bullet bullet = new Bullet(caster, attackInfo);
        this.mBullets.Add(bullet);
    }

    /// <summary>
    /// 清空所有飞行物
    /// </summary>
    public void Clear()
    {
        for (int i = mBullets.Count - 1; i >= 0; i--)
        {
            if (!mBullets[i].IsDisposed)
            {
                // Both flags are false, so clearing causes no hits and no destroy effects.
                mBullets[i].Dispose(false, false);
            }
        }
        mBullets.Clear();
    }
}
