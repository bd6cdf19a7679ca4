/*
 * Drives a full-screen glitch effect from two pools of UI Images under this object: horizontal
 * background bars and coloured glitch boxes. Start clones the "bg" and "gilitchs" children into
 * those pools and gives each bar a random height and alpha. Play then starts DOTween loops for the
 * bars and a coroutine per box, and Stop switches both pools off in five timed batches. Start must
 * have run before Play, since Play only walks the lists Start fills.
 */
using System.Collections;    
using System.Collections.Generic;    
using UnityEngine;    
using UnityEngine.UI;  
using DG.Tweening;  
public class GlitchScreen : MonoBehaviour
{
    /// <summary>
    /// Cached from Screen.currentResolution in Start; all positions below use it as a frame centred
    /// on this object's origin.
    /// </summary>
    Resolution resolution;
	List<GameObject>bgs=new List<GameObject>();
    readonly int verticalAmount=10;

	List<GameObject>glitchHboxs=new List<GameObject>();
    /// <summary>
    /// Kept in the same order as glitchHboxs, so index n stops the coroutine of box n.
    /// </summary>
    List<Coroutine>moveCos=new List<Coroutine>();
	[SerializeField]
	public List<Color>m_Colors;
	readonly float maxArea;
	readonly int showNumPer = 12;
	readonly float minY = 0.2f;
	readonly float maxSize;

	// Use this for initialization
	void Start ()
	{
		resolution = Screen.currentResolution;
		//generate glitchs
		GameObject glitch = transform.Find ("gilitchs").gameObject;
		glitchHboxs.Add (glitch);
		// The template counts as one box, so the pool ends with showNumPer (12) boxes.
		for(int i = 0; i<showNumPer-1; i++){
			GameObject t =GameObject.Instantiate (glitch);
			t.transform.SetParent (transform, false);
			glitchHboxs.Add (t);
		}
		//generate bg
		GameObject bg = transform.Find ("bg").gameObject;
		bgs.Add (bg);
		GameObject b;
		// Template plus 16 clones gives 17 bars: 10 for MoveRandomly and 7 for MoveDownLoop in
		// Play.
		for(int i = 0; i<verticalAmount+6; i++){
			b = GameObject.Instantiate (bg);
			b.transform.SetParent (transform, false);
			b.transform.localPosition = new Vector2 (0, Random.Range(-resolution.height/2, resolution.height/2));
			bgs.Add (b);
		}
		for(int i = 0; i<bgs.Count; i++){
			b = bgs[i];
			// The int overload excludes the maximum, so heights are 6, 7 or 8.
			int height = Random.Range (6, 9);
			Color color = new Color (1, 1, 1, Random.Range (0.3f, 0.6f));
			b.GetComponent<Image>().color = color;
			Vector2 size=b.GetComponent<RectTransform>().sizeDelta;
			size.y = height;
			b.GetComponent<RectTransform>().sizeDelta = size;
		}
    }
    public void Play()
    {
        GameObject bg;
        for (int i = 0; i < bgs.Count; i++)
        {
            bg = bgs[i];
            bg.SetActive(true);
            // Each branch re-queues itself from OnComplete, so the bars keep moving until Stop
            // kills their tweens.
            if (i < verticalAmount)
            {
                MoveRandomly(bg);
            }
            else
            {
                MoveDownLoop(bg);
            }
        }
        StartGlitchs();
    }
    public void Stop()
    {
		StartCoroutine (waitStop ());
    }
	IEnumerator waitStop ()
	{
		// With 17 bars the cut points are 3, 6, 10, 13, then 17, and with 12 boxes they are 2, 4,
		// 7, 9, 12.
		int steps = 5;
		int step = 0;
		int bgStart = 0;
		int bgEnd = 0;
		int glitchStart = 0;
		int glitchEnd = 0;
		while (step < steps)
		{
			bgEnd = (int)((float)bgs.Count * (step + 1) / steps);
			glitchEnd = (int)((float)glitchHboxs.Count * (step + 1) / steps);
			// The last step is forced to the full count so rounding down cannot leave any item
			// active.
			if (step == 4) {
				bgEnd = bgs.Count;
				glitchEnd = glitchHboxs.Count;
			}
			for (int n = bgStart; n < bgEnd; n++)
			{
				bgs [n].SetActive (false);
				// DOTween shortcut tweens target the transform, so this also stops the OnComplete
				// chain from starting a new move.
				DOTween.Kill (bgs [n].transform);
			}
			for (int n = glitchStart; n < glitchEnd; n++)
			{
				glitchHboxs [n].SetActive (false);
				// Guards against Stop being called before Play has filled moveCos.
				if (n < moveCos.Count) {
					StopCoroutine (moveCos [n]);
				}
			}
			step++;
			bgStart = bgEnd;
			glitchStart = glitchEnd;
			// step is already incremented, so the pauses are 0.2, 0.3, 0.4, 0.5 and 0.6 seconds.
			yield return new WaitForSeconds (0.1f * (step + 1));
		}
		moveCos.Clear ();
	}
	void MoveRandomly(GameObject go){
        float range = resolution.height * 0.2f;
		Vector3 pos = go.transform.localPosition;
		float posY = pos.y;
		float min;
		// Clamps a window of ±20% of screen height to the screen. With height 1080 and y 500 it
		// gives min 284 and max 540.
		if (posY - range < -resolution.height * 0.5f) {
			min = -resolution.height * 0.5f;
		} else {
			min = posY - range;
		}
		float max;
		if (posY + range > resolution.height * 0.5f) {
			max = resolution.height * 0.5f;
		} else {
			max = posY + range;
		}
        float _y = Random.Range(min, max);
        float _x = Random.Range(0.1f, 0.3f);

        go.transform.DOLocalMoveY(_y, _x).SetEase( Ease.Linear ).OnComplete (()=>{
            MoveRandomly(go);
        });
    }
	void MoveDownLoop(GameObject go){

        // The target lies in the 100 units below the bottom edge. After reaching it, the bar jumps
        // to a random y from 0 to the full height and falls again.
        float _startY = Random.Range(-(float)resolution.height/2, (float)(-resolution.height/2-100));
        float _moveTime = Random.Range(0.7f, 1.5f);
		go.transform.DOLocalMoveY (_startY, _moveTime).SetEase (Ease.Linear).OnComplete(()=>
			{
				float _newPosY = Random.Range(0, (float)resolution.height);
				go.transform.localPosition = new Vector2(0,_newPosY);
				MoveDownLoop(go);
			});
    }
	IEnumerator PerAnim(GameObject go, float time, bool randomPos)
    {
		Vector2 pos;
		while (true) 
		{
			pos = go.transform.localPosition;
			if (randomPos) {
				float range = resolution.height * 0.2f;
				float posY = go.transform.localPosition.y;
				float _minY;
				float _maxY;
				if (posY - range < -resolution.height * 0.5f) {
					_minY = -resolution.height * 0.5f;
				} else {
					_minY = posY - range;
				}
				if (posY + range > resolution.height * 0.5f) {
					_maxY = resolution.height * 0.5f;
				} else {
					_maxY = posY + range;
				}
				pos.y = pos.y + Random.Range (_minY, _maxY);
			} else {
				float step = Random.Range (resolution.height * 0.1f, resolution.height * 0.3f);
				float bottom = -resolution.height / 2 - 100;
				pos.y = pos.y - step;
				if (pos.y < bottom) {
					pos.y = -pos.y;
				}
			}
			go.transform.localPosition = pos;
			yield return new WaitForSeconds(time);
		}
    }
	void StartGlitchs()
	{
		for (int i = 0; i < glitchHboxs.Count; i++)
		{
			glitchHboxs[i].SetActive(true);
			// Each box keeps one random period for as long as it runs.
			moveCos.Add(StartCoroutine(GlitchAnim(glitchHboxs[i], Random.Range(0.1f, 0.3f))));
		}
	}
	IEnumerator GlitchAnim(GameObject go, float time)
	{
		while (true)
		{
			float width = Random.Range (minY, maxSize);
			float height = Random.Range (minY, width);
			// When maxArea is set, the loop only exits once a new height brings width*height down to maxArea or less.
			while (maxArea > 0 && width * height > maxArea) {
				float limit = maxSize;
				limit *= 0.9f;
				height = Random.Range (minY, limit);
			}
			Vector2 size = new Vector2 (width, height);
			go.GetComponent<RectTransform> ().sizeDelta = size;
			// m_Colors needs at least one entry for this index to be valid.
			int colorIndex = Random.Range (0, m_Colors.Count);
			Color color = m_Colors [colorIndex];
			go.GetComponent<Image> ().color = color;
			// Spreads x and y evenly over the screen around the centre, where -width/2 is the left
			// edge.
			float x = Random.Range (0f, (float)resolution.width) - resolution.width / 2;
			float y = Random.Range (0f, (float)resolution.height) - resolution.height / 2;
			Vector2 pos = new Vector2 (x, y);
			go.transform.localPosition = pos;
			yield return new WaitForSeconds (time);
		}
	}
}
