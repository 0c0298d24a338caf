/*
 * Tracks a unit's health, keeps an optional fill bar in step with it, and handles death.
 * ApplyDamage plays a random hit clip, subtracts the damage, and calls Dead only the first time hp
 * falls to zero or below. With an Effect set, Dead spawns it, removes any minimap item, reports
 * Enemy kills to the objective and UI, then destroys or hides the object. With no Effect, a
 * Player-tagged object fails the level instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class DamageManager : MonoBehaviour
{

    public Image HealthBar;
    public AudioClip[] HitSound;
    public GameObject Effect;

    public enum EffectRotations
    {
        Effect,
        Self
    }
    public EffectRotations UseRotationOf;

    public int HP = 100;
    public int hp;

    public bool CanDestroy;

    public bool isdead;

    public void SetHealth(int health)
    {
        HP = health;
        // hp equals HP here, so the integer division below gives 1 and the bar starts full.
        hp = HP;
        if (HealthBar)
        {
            HealthBar.fillAmount = (hp / HP);
        }
    }
    void Start()
    {
        hp = HP;
        if (HealthBar)
            HealthBar.fillAmount = (hp / HP);
    }

    public void ApplyDamage(int damage)
    {
        if (HitSound.Length > 0)
        {
            AudioSource.PlayClipAtPoint(HitSound[Random.Range(0, HitSound.Length)], this.transform.position);
        }

        // hp is not clamped, so later hits keep lowering it below zero.
        hp -= damage;

        // isdead makes Dead run only once, even though later hits still play sounds.
        if (hp <= 0 && !isdead)
        {
            Dead();

            isdead = true;
        }

        if (HealthBar)
        {
            // The float cast gives a fraction. For example, 30 / 100 gives 0.3.
            HealthBar.fillAmount = (float)hp / HP;
        }
    }

    public void Dead()
    {
        if (Effect)
        {
            switch (UseRotationOf)
            {
                case EffectRotations.Effect:
                    Instantiate(Effect, this.transform.position, Effect.transform.rotation);
                    break;
                case EffectRotations.Self:
                    Instantiate(Effect, this.transform.position, this.transform.rotation);
                    break;
            }

            if(this.gameObject.GetComponent<bl_MiniMapItem>() != null)
            {
                this.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                Debug.Log("Called");

            }

            if (gameObject.tag=="Enemy") {
                ObjectiveHandler.instance.EnemyKilled();
                UIManagerObject.instance.changetoDrive.GetComponent<TweenScale>().enabled = true;
                if (PrefsManager.GetFirstTimeGame() == 0)
                {
                    UIManagerObject.instance.changetoDrive.transform.GetChild(0).gameObject.SetActive(true);
                    UIManagerObject.instance.changetoDrive.transform.GetChild(1).gameObject.SetActive(true);
                }
            }


            // CanDestroy chooses between removing the object and just deactivating it.
            if (CanDestroy)
            {
                Destroy(this.gameObject);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
        else if (gameObject.tag == "Player")
        {
            UIManagerObject.instance.LevelFailAfter(2.5f);
            // Switches the player into drive mode if needed before DeadPlayer runs.
            if (!Player_Controller_Manger.instance.isDrivemood)
            {
                Player_Controller_Manger.instance.ChangeToDrive();
            }
            Player_Controller_Manger.instance.DeadPlayer();
            Debug.Log("Dead");
        }
    }
}
