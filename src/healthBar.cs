/*
 * Narrows this bar as health falls from 97; each click deals one damage, and reaching zero calls
 * gameLostFun on main.
 */
using UnityEngine;
public class healthBar : MonoBehaviour{
    float healthCurrent;
    float totalHealth;
    float currentScale;
    // Use this for initialization
    void Start()
    {
        healthCurrent = 97.0f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        damage(1.0f);
    }

    public void damage(float dam)
    {
        // Damage is divided by the stored strongUpgrade factor, 1 if unset, so a factor of 2 makes
        // a click deal 0.5.
        healthCurrent -= (dam / PlayerPrefs.GetFloat("strongUpgrade", 1.0f));
        if (healthCurrent <= 0.0f)
        {
            Camera.main.GetComponent<main>().gameLostFun();
            healthCurrent = 0.0f;
        }
        currentScale = (healthCurrent / 97.0f) * 0.97f;

        this.gameObject.transform.localScale = new Vector3(currentScale, 1.0f, 0.9f);
    }
}
