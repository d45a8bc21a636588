/*
 * Makes a sprite act as a button: a press whose main-camera raycast first hits this object plays
 * the OK sound and switches to selectSprite, and the next release runs the action chosen by the
 * object's name. On the last stage a button flagged isNextButton uses the to-end sprites.
 */
using UnityEngine;

public class tkButton : MonoBehaviour
{
    public GameObject collection;

    public string selectSprite;

    private string normalSprite;

    bool isTapped;

    private tk2dSprite sprite;

    public bool isNextButton = false;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
        tk2dSpriteDefinition def = sprite.GetCurrentSpriteDef();
        normalSprite = def.name;

        // stageNow at or above stageCount - 1 is the last stage, for example stageNow 4 with
        // stageCount 5.
        if( isNextButton && GameObject.Find("GameMan").GetComponent<GameMan>().stageNow >= GameMan.stageCount - 1 )
        {
            normalSprite = "Clear_ToEND_off";
            selectSprite = "Clear_ToEND_on";
            sprite.SetSprite(normalSprite);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isTap() && !isTapped)
        {
            isTapped = true;
            GameObject.Find("SoundMan").SendMessage("PlaySE", SoundMan.SE.BUTTON_OK);
            sprite.SetSprite(selectSprite);
        }

        // Only toCollection clears isTapped and restores the sprite, so only that button can be
        // used again; the others stay in their tapped state.
        if (isTapped && Input.GetMouseButtonUp(0))
        {
            switch (name)
            {
                case "toNext":
                    GameObject.Find("ItemGet").SendMessage("Next");
                    break;

                case "toCollection":
                    isTapped = false;
                    sprite.SetSprite(normalSprite);
                    Instantiate(collection);
                    break;

                case "toTitle":
                    Application.LoadLevel("title");
                    break;
            }

        }
    }

    bool isTap()
    {
        if (!Input.GetMouseButtonDown(0))
            return false;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        GameObject other = null;

        // Only the first collider along the ray within 500 units counts, so anything in front of
        // the button blocks the tap.
        if (Physics.Raycast(ray, out hit, 500.0f))
        {
            other = hit.collider.gameObject;
        }

        if (other == gameObject)
            return true;

        return false;
    }

}
