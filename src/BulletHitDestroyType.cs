/// <summary>
/// Picks when a bullet is destroyed on contact; the members have no explicit numbers, so they take
/// 0 to 5 in declaration order and reordering them changes stored values.
/// </summary>
public enum BulletHitDestroyType
{
    SecondActor_HitDestroy_Fighter,         //接触任禾人物时，和接触场景的层前销毁，和被接触者类型无关
    SecondActor_HitDestroy_Penetrate,       //子弹不会因任何目标被接触销毁
    SecondActor_HitDestroy_Floor,           //配置任何人物，均不因击中人物销毁，和场景层无关
    SecondActor_HitDestroy_None,            //子弹不会被击中销毁
    SecondActor_HitDestroy_Target,          //子弹仅击中目标销毁
    SecondActor_HitDestory_Fighter_Floor    //接触人物和场景层前均销毁
}
