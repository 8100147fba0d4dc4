/*
 * Slides this selector to a level button in Pass.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class TopChoose : MonoBehaviour
{
    public GameObject[] Pass;
    public Save save;
    public void TopChooseMove()
    {
        double level = FindObjectOfType<Speen>().DecideLevel();
        // This overload indexes Pass by the level itself and recolours every button. The other
        // overload indexes by level minus one, so level 1 is Pass[0].
        gameObject.transform.DOLocalMoveX(Pass[(int)level].transform.position.x, 0.5f);
        for (int i = 0; i < Pass.Length; i++)
        {
            Pass[i].gameObject.GetComponent<AudioManager>().ChangeColor();
        }
    }
    public void TopChooseMove(int level)
    {
        // Level 6 also moves the selector down to y -96.7.
        if (level == 6)
        {
            gameObject.transform.DOLocalMoveY(-96.7f, 0.5f);

        }
        gameObject.transform.DOLocalMoveX(Pass[level - 1].transform.position.x, 0.5f);

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
