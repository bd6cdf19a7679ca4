/*
 * Builds a ranking line chart: columns spaced evenly across the award area, one point per recorded
 * period plus the current one, segments joining the points, horizontal lines at award thresholds,
 * and a side ladder of award rows with a dotted bar marking the player's position. GetData is the
 * entry point and needs the child transforms that Create caches. It lays out columns first, then
 * fills award_length, then plots points, and each step reads what the one before it set up.
 * object_list and point_list are pooled column and point clones that are reused between calls.
 * Segment and threshold-line clones are named "Plane(Clone)" and removed the next time the popup
 * is shown. rank_list and score_list mirror the plotted points so that a column can later report
 * its score and rank.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

//折线图界面

public class BrokenLinePopup : UIControllerBase
{
	Text txt_number;
	Button btn_Back;
	Transform Mycontent;
	Transform dottedBankg;
	/// <summary>
	/// Holds the dotted bar's height at creation, which is kept as the fixed second size component
	/// when CreateRankingAward resizes the bar's length.
	/// </summary>
	float dottedBankgRectWidth;
	/// <summary>
	/// Origin of the dotted bar; the bar's length is the distance from here to the player's
	/// position on the ladder.
	/// </summary>
	Vector3 start_plane_pos;
	Transform bankg;
	Transform plane;
	Transform awardLine;
	Transform columnItem;
	/// <summary>
	/// Prefab column width; each column is stretched to this plus the spacing between columns.
	/// </summary>
	float column_Width;
	Transform pointItem;
	Transform RankingAward_Bankg;
	Text lable_top;
	Transform selfBankg;
	Text lable_sore;
	Text lable_rank;
	/// <summary>
	/// Parallel pools: point i is plotted over column i. CreateLine adds to both lists together, so
	/// they always have equal length.
	/// </summary>
	List<Transform> point_list = new List<Transform> ();
	List<Transform> object_list = new List<Transform> ();
	/// <summary>
	/// Award brackets of the current cycle in config order. The positional code treats Percent as
	/// ascending and needs at least six entries for the six ladder rows.
	/// </summary>
	List<RankAwardConfig> award_length = new List<RankAwardConfig> ();
	/// <summary>
	/// Score and rank for each plotted point, oldest first, trimmed in step with the points.
	/// </summary>
	List<float> score_list = new List<float> ();
	List<int> rank_list = new List<int> ();
	ScoreData scoreData;

	public override void Create ()
	{
		base.Create();
		txt_number = transform.Find ("Right/self/num").GetComponent<Text> ();
		btn_Back = transform.Find ("Top/Button").GetComponent<Button> ();
		Mycontent = transform.Find ("Middle");
		dottedBankg = transform.Find ("dotted");
		dottedBankgRectWidth = dottedBankg.GetComponent<RectTransform> ().rect.height;
		start_plane_pos = Mycontent.Find ("start_plane").localPosition;
		bankg = transform.Find ("Background");
		plane = bankg.Find ("plane");
		awardLine = bankg.Find ("Line");
		columnItem = bankg.Find ("Item");
		column_Width = columnItem.GetComponent<RectTransform> ().rect.width;
		pointItem = bankg.Find ("Plane");
		RankingAward_Bankg = bankg.Find ("award");
		lable_top = RankingAward_Bankg.Find ("top/Text").GetComponent<Text> ();
		selfBankg = transform.Find ("bottm");
		selfBankg.transform.Find ("score_title").GetComponent<Text> ().text = StringManager.GetString("积分");
		selfBankg.transform.Find ("rank_title").GetComponent<Text> ().text = StringManager.GetString("排名");
		lable_sore = selfBankg.Find ("num").GetComponent<Text> ();
		lable_rank = selfBankg.Find ("rank").GetComponent<Text> ();
		AddEvent ();
	}

	void AddEvent(){
		btn_Back.onClick.AddListener (Close);
	}

	void Close(){
		UIManager.CloseUI(panelInfo);
		GameMain.PlaySound(GlobalVar.AudioId.Inside);
	}

	public override void Show ()
	{
		base.Show ();
		InitObjList ();
	}

	public override void Hide ()
	{
		base.Hide ();
	}

	public override void UpdateChild()
	{
		base.UpdateChild();
		// Any mouse-button release fades out whichever column highlight UpdataScoreAndRank turned
		// on.
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			ShowLine();
		}
	}

	//初始化函数，每次打开界面都需要把剩余的点删除
	void InitObjList(){
		// Only segment and threshold-line clones carry this name; pooled columns and points are
		// renamed in CreateLine and survive. Unity defers Destroy to the end of the frame, so
		// children do not shift while this loop walks by index.
		for (int i = 0; i < bankg.childCount; i++) {
			if (bankg.GetChild (i).name == "Plane(Clone)") {
				Destroy(bankg.GetChild(i).gameObject);
			}
		}
	}
		
	/// <summary>
	/// Order matters here: CreateLabel and UpDataData read the columns that CreateLine activates,
	/// and GetGrid and CreateAwardLines read the award_length that CreateRankingAward fills.
	/// </summary>
	public void GetData(ScoreData scoreData,ScoreCycle scoreCycle)
	{
		CreateLine (scoreData, scoreCycle);
		CreateRankingAward (scoreData, scoreCycle);
		this.scoreData = scoreData;
		UpDataData (scoreData);
	}

	/// <summary>
	/// Shows the score and rank of one plotted point and highlights only that column; an index past
	/// the last point is ignored. Index 0 is the oldest kept point and the last index is the
	/// current period.
	/// </summary>
	public void UpdataScoreAndRank(int index){
		if (rank_list.Count - 1 < index) {
			return;
		}
		lable_rank.text = rank_list [index].ToString ();
		Utility.SetTOPTextColor(lable_rank, Utility.GetPercent(rank_list[index]),Utility.GetRankString(rank_list[index]));
		lable_sore.text = score_list[index].ToString();
		for (int i = 0; i < point_list.Count; i++) {
			GameObject sprite = point_list [i].transform.Find ("text/my").gameObject;
			GameObject plane = object_list [i].transform.Find ("plane").gameObject;
			if (i == index) {
				sprite.SetActive (true);
				plane.SetActive (true);
			} else {
				sprite.SetActive (false);
				plane.SetActive (false);
			}
		}
	}

	public void ShowLine(){
		for (int i = 0; i < point_list.Count ; i++) {
			GameObject line = object_list [i].transform.Find ("plane").gameObject;
			if (line.activeSelf ==true) {
				line.transform.DOKill ();
				// Alpha is set to 1 before the fade and again after deactivation, so the highlight
				// appears fully opaque the next time it is switched on.
				CanvasGroup canvasGroup = line.GetComponent<CanvasGroup> ();
				canvasGroup.alpha = 1f;
				canvasGroup.DOFade (0f, 1.5f).OnComplete (() => {
					line.SetActive (false);
					canvasGroup.alpha = 1f;
				});
			}
		}
	}

	/// <summary>
	/// Positions pooled columns evenly across the award area. Example: a width of 600 in the weekly
	/// cycle gives a space of 50, so 13 columns sit at startPos.x plus 0, 50, ..., 600, with the
	/// first and last on the area's edges. Any other cycle leaves pointNum at 0 and hides every
	/// pooled column.
	/// </summary>
	void CreateLine(ScoreData scoreData,ScoreCycle scoreCycle){
		Vector2 columnPos = columnItem.GetComponent<RectTransform> ().anchoredPosition;
		float width = RankingAward_Bankg.GetComponent<RectTransform> ().rect.width;
		Vector2 startPos = RankingAward_Bankg.GetComponent<RectTransform> ().anchoredPosition;
		float space = 0;
		int pointNum = 0;
		if (scoreCycle == ScoreCycle.ScoreWeek) {
			space = width / 12f;
			pointNum = 13;
		} else if (scoreCycle == ScoreCycle.Day) {
			space = width / 6f;
			pointNum = 7;
		}
		// The pools only grow; a later daily call reuses the first 7 of 13 weekly clones, and the
		// loop below hides the rest.
		while (object_list.Count < pointNum) {
			GameObject obj1 = Instantiate (columnItem.gameObject);
			obj1.transform.name = "Item" + object_list.Count;
			object_list.Add (obj1.transform);
			GameObject obj2 = Instantiate (pointItem.gameObject);
			obj2.transform.name = "Plane" + point_list.Count;
			point_list.Add (obj2.transform);
		}
		for (int i = 0; i < object_list.Count; i++) {
			object_list [i].gameObject.SetActive (true);
			object_list [i].transform.SetParent (bankg, false);
			object_list [i].GetComponent<RectTransform> ().anchoredPosition = new Vector2(startPos.x + space * i, columnPos.y);
			RectTransform rect = object_list [i].GetComponent<RectTransform> ();
			// Widening each column by the spacing makes neighbouring columns meet.
			Utility.SetRectTransformSize (rect, new Vector2 (column_Width + space, rect.rect.height));
			point_list [i].gameObject.SetActive (true);
			point_list [i].transform.SetParent (bankg, false);
		}
		for (int i = pointNum; i < object_list.Count; i++) {
			object_list [i].gameObject.SetActive (false);
			point_list [i].gameObject.SetActive (false);
		}
		CreateLabel (scoreData, scoreCycle, pointNum);
	}

	/// <summary>
	/// Daily labels are fixed weekday names in order, not derived from dates. Weekly labels count
	/// up from a start week: the current server week when there is no history, otherwise the number
	/// parsed from the first history entry's time.
	/// </summary>
	void CreateLabel(ScoreData scoreData,ScoreCycle scoreCycle,int createNum){
		if (scoreCycle == ScoreCycle.Day) {
			for (int i = 0; i < createNum; i++) {
				object_list [i].Find ("text").GetComponent<Text> ().text = GetWeekDay (i + 1);
			}
		} else if (scoreCycle == ScoreCycle.ScoreWeek) {
			if (scoreData.history.Count == 0) {
				for (int i = 0; i < createNum; i++) {
					object_list [i].Find ("text").GetComponent<Text> ().text = (GetWeekOfYear (Singleton<PlayerManager>.Instance.ServerTime / 1000f) + i).ToString ();
				}
			} else {
				for (int i = 0; i < createNum; i++) {
					int startWeek = 0;
					// On a parse failure TryParse leaves startWeek at 0, so the labels become 0,
					// 1, 2 and so on.
					if (int.TryParse (scoreData.history [0].time, out startWeek) == false) {
						Debug.LogError ("  nioooooooooo  -------   " + scoreData.history [0].time);
					}
					object_list [i].Find ("text").GetComponent<Text> ().text = (startWeek + i).ToString ();
				}
			}
		}
	}

	/// <summary>
	/// Fills award_length for the cycle, writes the six ladder rows and places the player on the
	/// ladder. The rating is converted to a percentage, and a negative result is treated as
	/// unranked.
	/// </summary>
	void CreateRankingAward(ScoreData scoreData,ScoreCycle scoreCycle){
		award_length.Clear ();
		string[] ids = ConfigManager.GetRankAwardIds ();
		if (scoreCycle == ScoreCycle.Day) {
			lable_top.text = string.Empty;
			float time = Singleton<PlayerManager>.Instance.ServerTime / 1000f;
			// ServerTime is divided by 1000, so it is treated as milliseconds and passed to the
			// date helpers as seconds.
			txt_number.text = string.Format (StringManager.GetString ("第{0}周第{1}赛季"), GetYear (time), GetWeekOfYear (time));
			for (int i = 0; i < ids.Length; i++) {
				if (ids [i].StartsWith ("day")) {
					award_length.Add (ConfigManager.GetRankAwardConfig (ids [i]));
				}
			}
		} else if (scoreCycle == ScoreCycle.ScoreWeek) {
			lable_top.text = StringManager.GetString ("本赛季");
			ConstConfig c = ConfigManager.GetConstConfig ();
			txt_number.text = string.Format (StringManager.GetString ("第{0}赛季"), c.CurrentSeasonNo);
			for (int i = 0; i < ids.Length; i++) {
				if (ids [i].StartsWith ("week")) {
					award_length.Add (ConfigManager.GetRankAwardConfig (ids [i]));
				}
			}
		}
		List<Transform> rows = new List<Transform> ();
		// rows[0] is Plane7 and rows[5] is Plane2, paired with award_length[0] to award_length[5].
		// A Percent of 0 is shown as TOP50, and -50 is passed for colouring.
		for (int w = 7; w > 1; w--) {
			rows.Add (Mycontent.Find ("Plane" + w));
			string rankText = string.Empty;
			long percent = award_length [7 - w].Percent;
			long gold = award_length [7 - w].Gold;
			Text lable = Mycontent.Find ("Plane" + w + "/rank").GetComponent<Text> ();
			if (percent != 0) {
				rankText = "TOP" + percent + "%";
				Utility.SetTOPTextColor (lable, percent, rankText);
			} else {
				rankText = "TOP" + 50;
				Utility.SetTOPTextColor (lable, -50f, rankText);
			}
			Mycontent.Find ("Plane" + w + "/gold").GetComponent<Text> ().text = gold.ToString ();
		}

		float selfPersent = Utility.GetPercent (scoreData.rating);
		bool noRank = false;
		if (selfPersent < 0) {
			noRank = true;
		}
		// The marker is interpolated between the two rows whose thresholds bracket the percentage.
		// Example: thresholds 1 and 5 at indices 1 and 2 with a percentage of 3 give t = (5 - 3) /
		// 4 = 0.5, halfway between rows[2] and rows[1]. If no threshold from index 1 on reaches
		// the percentage, the marker stays at start_plane_pos and the bar has zero length.
		Vector3 selfPos = start_plane_pos;
		if (noRank) {
			selfPos = rows [0].localPosition;
		} else {
			for (int i = 0; i < award_length.Count; i++) {
				if (i != 0 && selfPersent <= award_length [i].Percent) {
					float range = award_length [i].Percent - award_length [i - 1].Percent;
					float t = (award_length [i].Percent - selfPersent) / range;
					selfPos = Vector3.Lerp (rows [i].localPosition, rows [i - 1].localPosition, t);
					break;
				}
			}
		}
		float length = Vector3.Distance (start_plane_pos, selfPos);
		dottedBankg.GetComponent<RectTransform> ().sizeDelta = new Vector2 (length, dottedBankgRectWidth);

		int selfIndex = int.MaxValue;
		// In the 100 percent case the "normal" object is left as it was.
		if (selfPersent == 100) {
			Mycontent.Find ("max").gameObject.SetActive (true);
		} else {
			Mycontent.Find ("normal").gameObject.SetActive (true);
			Mycontent.Find ("max").gameObject.SetActive (false);
		}
		// When unranked, self shows on the top row and down shows on the others. When ranked, self
		// shows on the first row from index 1 whose threshold reaches the percentage, down shows
		// on later qualifying rows, and both are hidden on rows below. The qualifying row's down
		// marker and row 0's down marker when unranked are left untouched.
		for (int i = 0; i < award_length.Count; i++) {
			if (i == 0) {
				if (noRank) {
					rows [0].Find ("self").gameObject.SetActive (true);
				} else {
					rows [0].Find ("down").gameObject.SetActive (false);
					rows [0].Find ("self").gameObject.SetActive (false);
				}
			} else if (noRank) {
				rows [i].Find ("down").gameObject.SetActive (true);
				rows [i].Find ("self").gameObject.SetActive (false);
			} else if (selfPersent <= award_length [i].Percent) {
				if (selfIndex <= i) {
					rows [i].Find ("down").gameObject.SetActive (true);
					rows [i].Find ("self").gameObject.SetActive (false);
				} else {
					selfIndex = i;
					rows [i].Find ("self").gameObject.SetActive (true);
				}
			} else {
				rows [i].Find ("down").gameObject.SetActive (false);
				rows [i].Find ("self").gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Plots history points, oldest first, followed by the current period. Negative percentages are
	/// clamped to 0 for plotting, while rank_list keeps the raw rating.
	/// </summary>
	void UpDataData(ScoreData scoreData){
		rank_list.Clear ();
		score_list.Clear ();
		Debug.LogFormat ("score = {0}, rating = {1}", scoreData.score, scoreData.rating);
		Debug.Log ("11111==="+scoreData.history.Count);
		for (int i = 0; i < scoreData.history.Count; i++) {
			Debug.Log (scoreData.history[i]);
		}
		List<float> group = new List<float> ();
		List<float> persentList = new List<float> ();
		for (int i = 0; i < scoreData.history.Count; i++) {
			float persent = Utility.GetPercent (scoreData.history [i].rating);
			rank_list.Add (scoreData.history [i].rating);
			score_list.Add (scoreData.history [i].score);
			if (persent < 0) {
				persent = 0;
			}
			group.Add (persent);
			persentList.Add (persent);
		}
		float selfPersent = Utility.GetPercent (scoreData.rating);
		rank_list.Add (scoreData.rating);
		score_list.Add (scoreData.score);
		if (selfPersent < 0) {
			selfPersent = 0;
		}
		group.Add (selfPersent);
		persentList.Add (selfPersent);
		// Sorted only to read the minimum and maximum; persentList keeps chronological order.
		group.Sort ();
		float maxPersent = group [group.Count - 1];
		float miniPersent = group [0];
		// The second GetGrid call receives the minimum that was already snapped, so these two
		// lines must stay in this order.
		miniPersent = GetGrid (miniPersent, maxPersent) [0];
		maxPersent = GetGrid (miniPersent, maxPersent) [1];
		float height = object_list [0].GetComponent<RectTransform> ().rect.height;
		// persentList can hold more entries than CreateLine prepared (history count plus one
		// versus 7 or 13), so the oldest entries beyond the active columns are dropped.
		int pointCount = 0;
		// Counts the leading active columns that CreateLine laid out for this cycle.
		while (pointCount < object_list.Count && object_list [pointCount].gameObject.activeSelf) {
			pointCount++;
		}
		if (persentList.Count > pointCount) {
			int extra = persentList.Count - pointCount;
			persentList.RemoveRange (0, extra);
			rank_list.RemoveRange (0, extra);
			score_list.RemoveRange (0, extra);
		}
		for (int i = 0; i < persentList.Count; i++) {
			Vector2 pos = object_list [i].GetComponent<RectTransform> ().anchoredPosition;
			point_list [i].gameObject.SetActive (true);
			object_list [i].gameObject.SetActive (true);
			object_list [i].GetComponent<UpdataScoreData> ().enabled = true;
			// Smaller percentages sit higher: the grid maximum lands at pos.y and the minimum at
			// pos.y + height. Example: a height of 300, a grid of 0 to 10 and a percentage of 5
			// give pos.y + 150.
			point_list [i].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (pos.x, pos.y + (height - height * ((persentList [i] - miniPersent) / (maxPersent - miniPersent))));
			// Only the last point, the current period, shows the "my" marker and refreshes the
			// bottom labels.
			if (i != persentList.Count - 1) {
				point_list [i].transform.Find ("text/my").gameObject.SetActive (false);
			} else {
				lable_sore.text = scoreData.score.ToString ();
				Utility.SetTOPTextColor (lable_rank, Utility.GetPercent (scoreData.rating), Utility.GetRankString (scoreData.rating));
				point_list [i].transform.Find ("text/my").gameObject.SetActive (true);
			}
		}
		// Points beyond the data are hidden and their columns' UpdataScoreData is disabled, but
		// the columns themselves stay visible.
		for (int i = persentList.Count; i < point_list.Count; i++) {
			point_list [i].gameObject.SetActive (false);
			object_list [i].GetComponent<UpdataScoreData> ().enabled = false;
		}
		for (int i = 0; i < persentList.Count; i++) {
			if (i + 1 >= persentList.Count) {
				continue;
			}
			// Segments are drawn between local positions; this works because every point shares
			// bankg as parent with the segment.
			DrawLine (point_list [i].localPosition, point_list [i + 1].localPosition);
		}
		CreateAwardLines (miniPersent, maxPersent);
	}

	/// <summary>
	/// Snaps a percentage span outward to award thresholds and returns low, then high. Example with
	/// thresholds 0, 1, 5, 10, 20, 50 and a span of 3 to 12: low becomes 1, the last threshold not
	/// above 3, and high becomes 20, the first threshold not below 12. Above the last threshold the
	/// top becomes 100; below award_length[1] the bottom becomes 0.
	/// </summary>
	float[] GetGrid(float persentMini,float persentMax){
		float[] returnValue = new float[2];
		// A single-value span gets one whole bracket so the chart has height. If the value is at
		// or under the first threshold, or above every threshold without being 100, index stays 0
		// and both bounds stay 0.
		if (persentMini == persentMax) {
			if (persentMax == 0) {
				returnValue [0] = 0;
				returnValue [1] = award_length [1].Percent;
			} else if (persentMax == 100) {
				returnValue [0] = award_length [award_length.Count - 1].Percent;
				returnValue [1] = 100;
			} else {
				int index = 0;
				for (int i = 0; i < award_length.Count; i++) {
					if (persentMini <= award_length [i].Percent) {
						index = i;
						break;
					}
				}
				if (index > 0) {
					returnValue [0] = award_length [index - 1].Percent;
					returnValue [1] = award_length [index].Percent;
				}
			}
			return returnValue;
		}
		for (int i = 0; i < award_length.Count; i++) {
			if (persentMini >= award_length [i].Percent) {
				returnValue [0] = award_length [i].Percent;
			}
		}
		for (int i = 0; i < award_length.Count; i++) {
			if (persentMax <= award_length [i].Percent) {
				returnValue [1] = award_length [i].Percent;
				break;
			}
		}
		if (persentMax > award_length [award_length.Count - 1].Percent) {
			returnValue [1] = 100;
		}
		if (persentMini < award_length [1].Percent) {
			returnValue [0] = 0;
		}
		return returnValue;
	}

	/// <summary>
	/// Draws a horizontal line for each threshold inside the grid, using the same vertical mapping
	/// as the points, centred across the award area.
	/// </summary>
	void CreateAwardLines(float persentMini,float persentMax){
		List<Transform> lines = new List<Transform> ();
		Vector2 startPos = RankingAward_Bankg.GetComponent<RectTransform> ().anchoredPosition;
		float width = RankingAward_Bankg.GetComponent<RectTransform> ().rect.width;
		Vector2 position = new Vector2 (startPos.x + width / 2f, object_list [0].GetComponent<RectTransform> ().anchoredPosition.y);
		float height = object_list [0].GetComponent<RectTransform> ().rect.height;
		// When the grid reaches past the highest threshold, an extra line is placed at offset 0,
		// where the grid maximum maps.
		if (persentMax > award_length [award_length.Count - 1].Percent) {
			GameObject topLine = Instantiate (awardLine.gameObject);
			topLine.SetActive (true);
			topLine.name = "Plane(Clone)";
			topLine.transform.SetParent (bankg, false);
			// Moving the line to the front of the child list makes it render behind the columns,
			// points and segments.
			topLine.transform.SetAsFirstSibling ();
			topLine.GetComponent<RectTransform> ().anchoredPosition = position;
			topLine.transform.Find ("Text").GetComponent<Text> ().text = StringManager.GetString ("新");
		}
		for (int i = 0; i < award_length.Count; i++) {
			if (award_length [i].Percent >= persentMini && award_length [i].Percent <= persentMax) {
				GameObject lineObject = Instantiate (awardLine.gameObject);
				lineObject.SetActive (true);
				lineObject.name = "Plane(Clone)";
				lines.Add (lineObject.transform);
				lineObject.transform.SetParent (bankg, false);
				lineObject.transform.SetAsFirstSibling ();
				lineObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (position.x, position.y + (height - height * ((award_length [i].Percent - persentMini) / (persentMax - persentMini))));
				lineObject.transform.Find ("Text").GetComponent<Text> ().text = "TOP" + award_length [i].Percent + "%";
				if (award_length [i].Percent == 0) {
					lineObject.transform.Find ("Text").GetComponent<Text> ().text = "0%";
				}
			}
		}
		// Keeps labels at least 25 units apart by pushing each following line down. A push carries
		// on to the next pair, because the moved position is read again. Example: current at 100
		// and next at 90 give a gap of 10, so next moves to 75.
		for (int i = 0; i < lines.Count; i++) {
			if (i + 1 >= lines.Count) {
				continue;
			}
			RectTransform current = lines [i].GetComponent<RectTransform> ();
			RectTransform next = lines [i + 1].GetComponent<RectTransform> ();
			float y = current.anchoredPosition.y - next.anchoredPosition.y;
			if (y < 25) {
				next.anchoredPosition = new Vector2 (next.anchoredPosition.x, next.anchoredPosition.y - (25 - y));
			}
		}
	}

	/// <summary>
	/// Direction in degrees, counter-clockwise from the positive x axis.
	/// </summary>
	float GetAngle(Vector2 start,Vector2 end){
		float x = end.x - start.x;
		float y = end.y - start.y;
		return Mathf.Atan2 (y, x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Stretches a copy of the segment prefab to the distance between the points, centres it on
	/// their midpoint and rotates it about z. The prefab height is kept as the line thickness.
	/// </summary>
	void DrawLine(Vector3 start,Vector3 end){
		float distance = Vector3.Distance (start, end);
		Vector3 center = Vector3.Lerp (start, end, 0.5f);
		float angle = GetAngle (start, end);
		GameObject lineObject = Instantiate (plane.gameObject);
		lineObject.gameObject.SetActive (true);
		lineObject.name = "Plane(Clone)";
		lineObject.transform.SetParent (bankg, false);
		lineObject.transform.SetAsFirstSibling ();
		float height = lineObject.GetComponent<RectTransform> ().rect.height;
		lineObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (distance, height);
		lineObject.transform.localPosition = center;
		lineObject.transform.localRotation = Quaternion.AngleAxis (angle, Vector3.forward);
	}

	/// <summary>
	/// Indices 1 to 7 map to localized weekday labels; any other value gives an empty string.
	/// </summary>
	string GetWeekDay(int index){

		String returnValue = string.Empty;
		switch (index) {
		case 1:
			{
				returnValue = StringManager.GetString("一");
				break;
			}
		case 2:
			{
				returnValue = StringManager.GetString("二");
				break;
			}
		case 3:
			{
				returnValue = StringManager.GetString("三");
				break;
			}
		case 4:
			{
				returnValue = StringManager.GetString("四");
				break;
			}
		case 5:
			{
				returnValue = StringManager.GetString("五");
				break;
			}
		case 6:
			{
				returnValue = StringManager.GetString("六");
				break;
			}
		case 7:
			{
				returnValue = StringManager.GetString("日");
				break;
			}
		default:
			returnValue = string.Empty;
			break;
		}

		return returnValue;
	}

	/// <summary>
	/// Treats time as seconds since the Unix epoch, with no time-zone conversion. With FirstDay and
	/// Monday, week 1 is the week that contains 1 January, and weeks start on Monday.
	/// </summary>
	int GetWeekOfYear(float time){
		DateTime dtStart = new DateTime(1970, 1, 1);
		dtStart = dtStart.AddSeconds(time);
		GregorianCalendar calendar = new GregorianCalendar ();
		return calendar.GetWeekOfYear (dtStart, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
	}

	/// <summary>
	/// Uses the same epoch conversion as GetWeekOfYear and returns the calendar year.
	/// </summary>
	int GetYear(float time){
		DateTime dtStart = new DateTime(1970, 1, 1);
		dtStart = dtStart.AddSeconds(time);
		GregorianCalendar calendar = new GregorianCalendar ();
		return calendar.GetYear (dtStart);
	}
}
