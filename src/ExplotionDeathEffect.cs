/*
 * Pooled boss death effect. SetDeadFx copies a character's body and shadow sprites onto this
 * object, plays the death sound and shakes the body copy for 3 seconds; when the shake ends it
 * runs the completion callback and returns itself to the pool. Explosions and blood are scattered
 * around the character's center in two stages: one immediate burst, then a repeated stage
 * scheduled through LoopDelayExecute with an interval of 0.5 and a count of 6. A large death
 * effect fires after 2.3 seconds.
 */
using System.Collections.Generic;
using data;
using DG.Tweening;
using game;
using item;
using so;
using UnityEngine;
using UnityEngine.Events;
using other;

public class ExplotionDeathEffect : MonoBehaviour,INormalPoolObj
{
    [SerializeField] private FxAudioSourceClip Boss_DeadFx;
    private float time = 1;

    [SerializeField] protected SpriteRenderer bodySp;
    [SerializeField] protected SpriteRenderer shadowSp;

    [SerializeField] private List<FxData> explodesFx;
    [SerializeField] private List<FxData> bloodsFx;

    [SerializeField,Header("爆炸特效最大数量1")]private int stepFirstExpCount = 10;
    [SerializeField,Header("鲜血特效数量2")]private int stepFirstBloodCount = 8;

    [SerializeField,Header("爆炸特效最大数量2")]private int stepTwoExpCount = 3;
    [SerializeField,Header("鲜血特效数量2")]private int stepTwoBloodCount = 2;

    private Vector3 centerPos;
    
    /// <summary>
    /// Pops an instance from the pool keyed by the type name, passing the prefab path along with
    /// it.
    /// </summary>
    public static ExplotionDeathEffect Load()
    {
        string path = $"Prefab/Other/Items/{nameof(ExplotionDeathEffect)}";
        return PoolManager.Instance.PopObj<ExplotionDeathEffect>(nameof(ExplotionDeathEffect), path, 1);
    }

    public void SetDeadFx(BaseCharacter baseCharacter,UnityAction complete)
    {
        bodySp.gameObject.SetActive(true);
        // The character needs a child named Body with a SpriteRenderer, and Body needs a child
        // named Shadow. Otherwise Find returns null and the GetComponent call throws.
        var body = baseCharacter.transform.Find("Body").GetComponent<SpriteRenderer>();
        var shadow = body.transform.Find("Shadow").GetComponent<SpriteRenderer>();
        // centerPos is taken before the stages start, so every scattered effect is placed around
        // the character's position at this moment.
        centerPos = baseCharacter.CenterPos;
        transform.position = body.transform.position;
        bodySp.transform.localScale = body.transform.localScale;
        bodySp.sprite = body.sprite;
        shadowSp.sprite = shadow.sprite;
        shadowSp.transform.localScale = shadow.transform.localScale;
        shadowSp.transform.position = shadow.transform.position;
        Boss_DeadFx.PlayClip();
        DeathExplosionStep_1();
        // The 3-second shake sets the object's lifetime. Only its completion invokes complete and
        // releases the object back to the pool.
        bodySp.transform.DOShakePosition(3, 0.2f, 20).onComplete = () =>
        {
            complete?.Invoke();
            ReleaseObj();
        };
        // The final large effect plays at this object's position, which is the body's position
        // rather than centerPos.
        this.DelayExecute(2.3f, () =>
        {
            FxPlayer.PlayFx("Fx_Dead_XL",transform.position);
        });
    }

    //第一阶段爆炸
    private void DeathExplosionStep_1()
    {
        // Explosions land at random points within radius 5 of centerPos, and blood within radius
        // 3. Random.Range with int bounds excludes the upper bound, so any list entry can be
        // picked. An empty list would make the indexer throw.
        for (int i = 0; i < stepFirstExpCount; i++)
        {
            Vector3 pos = centerPos + (Vector3) (Random.insideUnitCircle * 5);
            FxPlayer.PlayFx(explodesFx[Random.Range(0,explodesFx.Count)], pos);
        }

        for (int i = 0; i < stepFirstBloodCount; i++)
        {
            Vector3 pos = centerPos + (Vector3) (Random.insideUnitCircle * 3);
            FxPlayer.PlayFx(bloodsFx[Random.Range(0, bloodsFx.Count)], pos);
        }
        this.LoopDelayExecute(0.5f, 6, (index) =>
        {
            DeathExplosionStep_2();
        });
    }
    
    //第二阶段散射爆炸
    private void DeathExplosionStep_2()
    {
        for (int i = 0; i < stepTwoExpCount; i++)
        {
            Vector3 pos = centerPos + (Vector3) (Random.insideUnitCircle * 5);
            // pos is declared inside the loop, so each delayed lambda keeps its own point. The
            // random delay of 0 to 0.8 seconds spreads each volley out.
            this.DelayExecute(Random.Range(0f, 0.8f), () =>
            {
                FxPlayer.PlayFx(explodesFx[Random.Range(0,explodesFx.Count)], pos);
            });
        }

        for (int i = 0; i < stepTwoBloodCount; i++)
        {
            Vector3 pos = centerPos + (Vector3) (Random.insideUnitCircle * 3);
            this.DelayExecute(Random.Range(0f, 0.8f), () =>
            {
                FxPlayer.PlayFx(bloodsFx[Random.Range(0, bloodsFx.Count)], pos);
            });
        }
    }
    
    #region IPoolObj 接口实现
    /// <summary>
    /// The pool key is the runtime type name, which matches the nameof key used in Load for this
    /// class.
    /// </summary>
    public string poolId => GetType().Name;

    public bool isInPool {
        get;
        set;
    }

    public GameObject GetObj()
    {
        return gameObject;
    }
    
    public void ReleaseObj()
    {
        PoolManager.Instance.PushObj(poolId,this);
    }

    public void OnPopObj()
    {
    }

    public void OnPushObj()
    {
    }

    public void DestroyObj()
    {
    }
    #endregion
}
