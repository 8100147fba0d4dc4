/*
 * Moves this piece onto a target and drops a new box there once a Box-tagged body rests on its
 * trigger far enough left. The trigger starts one chained DOTween sequence and blocks viewContorl
 * movement until the sequence ends. cando keeps the sequence from restarting on later physics
 * steps and is reset when the box leaves. Restart undoes the sequence and the spawned box.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class xuxian : MonoBehaviour
{
    public GameObject Bboxs;
    public GameObject XuxianBox;
    public ViewContorl viewContorl;
    GameObject spawnedBox;
    public bool cando = true;
    // Start is called before the first frame update
void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // For example, a box at x = -1.4 qualifies, and one at -1.2 does not.
        if (collision.tag == "Box"&&collision.transform.position.x<=-1.3f)
        {
            if(cando)
            {
                viewContorl.CandoMove = false;
                // Each step begins in the previous step's OnComplete: pulse to 0.2 and back, move
                // to Bboxs, pulse again, rise to y 1.18, then spawn.
                transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(0.16f, 0.16f, 0.16f), 0.5f).OnComplete(() =>
                    {
                        transform.DOMove(new Vector3(Bboxs.transform.position.x, Bboxs.transform.position.y, 0), 1f).OnComplete(() =>
                        {
                            transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.4f).OnComplete(() =>
                            {
                                transform.DOScale(new Vector3(0.16f, 0.16f, 0.16f), 0.4f).OnComplete(() =>
                                {
                                    transform.DOMove(new Vector3(Bboxs.transform.position.x, 1.18f, 0), 1f).OnComplete(() =>
                                    {
                                        transform.DORotate(new Vector3(0, 0, 90), 1f);
                                        // Spawns at this piece's x, which by now equals Bboxs' x;
                                        // the 90-degree turn above runs alongside and is not
                                        // waited on.
                                        spawnedBox = Instantiate(XuxianBox, new Vector3(transform.position.x, 1.18f, 0), Quaternion.identity);
                                        spawnedBox.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f).OnComplete(() =>
                                        {
                                            // Gravity starts only after the grow tween ends; then
                                            // movement is unlocked and the piece hides.
                                            spawnedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                            viewContorl.CandoMove=true;
                                            gameObject.SetActive(false);
                                        });
                                    });
                                });
                            });
                        });
                    });
                }
                );
            }        
            // Set on every step a qualifying box stays, so the sequence starts only once per stay.
            cando = false;
        }
       
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Box")
        {
            cando = true;
            
        }
    }
    /// <summary>
    /// Stops the piece's sequence, shows it again at its start spot, turn and size, and removes
    /// any box it spawned.
    /// </summary>
    public void Restart()
    {
        // Killing the tweens first stops pending OnComplete callbacks from hiding the piece or
        // spawning a box after the reset.
        transform.DOKill();
       gameObject.SetActive(true);
        transform.position = new Vector3(-1.311f, -0.601f, 0);
        transform.rotation = Quaternion.identity;
        transform.localScale = new Vector3(0.16f, 0.16f, 0.16f);
        if (spawnedBox!=null)
        {
            Destroy(spawnedBox);
        }
    }


}
