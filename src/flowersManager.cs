/*
 * Spawns falling or rising flower sprites across the screen. Start splits the screen into square
 * cells sized from iScreenNum. A coroutine then repeatedly picks one shuffled x per column and
 * launches a pooled flowerCell tween there. A cell is reused once flowerCell clears its isMove
 * flag.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System;
public class flowersManager : SandyComponent
{
	public bool isAngle;
	private float fScreenWhide;
	private float fScreenHeight;
	public int iScreenNum = 100;
	private	int everyNum;
	private List<flowerCell> listFlowers = new List<flowerCell>();
	 public flowerCell modleRes;
	 public FlowerType flowerType = FlowerType.Down;
	private float forTime;
	//结束位置
	private int endPosY;
	//开始位置
	private int startPosY = 20;   
	void Awake ()
	{
		
	}
	
	public virtual void Start ()
	{
		  fScreenWhide = Screen.width;
		  fScreenHeight =  Screen.height;
		FlowerVertical ();
	}
	private void FlowerVertical(){
		 endPosY = (int)(-fScreenHeight - startPosY - 20);
		float  ares = fScreenHeight * fScreenWhide;
		// The cell side is sqrt(area / iScreenNum). On a 1920x1080 screen that is 20736, whose
		// root is 144, so everyNum is 144 and instNum is 1920/144 = 13 columns; endPosY is -1120.
		float flowerRe = ares / iScreenNum;
		float re = Mathf.Pow(flowerRe,0.5f);
		everyNum = (int)(re + 0.5f);
		int instNum = (int)(fScreenWhide / re);
		// The template itself joins the pool, so it is the first cell used.
		listFlowers.Add(modleRes);
		 StartCoroutine(playFlower(instNum));
		}

	void Update ()
	{
		
	}
	private List<int> randomList(int t){
		List<int> list = new List<int>();
		for(int i = 0 ; i < t ; i++){
		// Value i lies between everyNum*i and everyNum*i + everyNum - 1, one x per column; with
		// 144, column 2 gives 288 to 431. Inserting each value at a random index then shuffles the
		// list.
		list.Add(UnityEngine.Random.Range(0,everyNum) + everyNum * i);
			}

		 System.Random ra = new System.Random();
        List<int> ret = new System.Collections.Generic.List<int>();
        foreach (int ss in list)
        {
            ret.Insert(ra.Next(ret.Count),ss);
        }
 
        return ret;
		}

		/// <summary>
		/// 启动一次显示动画
		/// </summary>
		/// <param name="posx">x坐标</param>
		private void playFlowerAnima(int posx){
		  flowerCell fc = detectionFlowerCell()  ;
		   fc.isMove = true;
		   fc.tween.gameObject.SetActive(true);
		 float scale = UnityEngine.Random.Range(0.8f,1.2f);
		   fc.pos.localScale =  new Vector3(scale, scale,1);
		float desPodx = posx;
		// Keeps the scaled sprite from starting past the left edge by moving x to half its width
		// plus 5.
		if(posx < fc.pos.sizeDelta.x * scale / 2){
		desPodx = fc.pos.sizeDelta.x * scale / 2 + 5;
					}
		if(flowerType == FlowerType.Down){
		fc.tween.from = new Vector3(desPodx,startPosY,0);
			float tem = desPodx;
			if(isAngle){
			int num = UnityEngine.Random.Range(1,6);
			float wh = fScreenWhide / num;
			if(tem > wh){
			// endPosY / 11 uses integer division and is negative (-1120 / 11 = -101), so
			// subtracting shifts x right by 101, and the else branch shifts it left.
			tem -= endPosY / 11;
						}
			else{
			tem += endPosY / 11;
						}
				}
		fc.tween.to = new Vector3(tem,endPosY,0);
				}
		else if(flowerType == FlowerType.Upward){
		fc.tween.from = new Vector3(desPodx,endPosY,0);
		float tem = desPodx;
			if(isAngle){
			int num = UnityEngine.Random.Range(1,6);
			float wh = fScreenWhide / num;
			if(tem > wh){
			tem -= endPosY / 11;
						}
			else{
			tem += endPosY / 11;
						}
				}
		fc.tween.to = new Vector3(tem,startPosY,0);
				}
		else if(flowerType == FlowerType.Sloping_left){
		// Both sloping types move straight from startPosY to endPosY at a fixed x.
		fc.tween.from = new Vector3(desPodx,startPosY,0);
		fc.tween.to = new Vector3(desPodx,endPosY,0);
				}
		else if(flowerType == FlowerType.Sloping_right){
		fc.tween.from = new Vector3(desPodx,startPosY,0);
		fc.tween.to = new Vector3(desPodx,endPosY,0);
				}
			
		// Scales from 0.8 to 1.2 give durations from 6 - 4/0.8 = 1 s up to 6 - 1/1.2 ≈ 5.2 s, so
		// larger flowers tend to move slower.
		fc.tween.duration =  6 - UnityEngine.Random.Range(1f,4f)/scale;
		fc.tween.ResetToBeginning();
		fc.tween.PlayForward();
		}
	/// <summary>
	/// 检测是否有空闲的flowercell ，如果没有，就自己创建一个
	/// </summary>
	private flowerCell detectionFlowerCell(){
		for(int i = 0 ; i < listFlowers.Count ; i++){
		if(!listFlowers[i].isMove){
		return listFlowers[i];
				}
			}
		// With no idle cell, clones the template under the same parent and names the clone by the
		// pool count.
		flowerCell item = GameObject.Instantiate(modleRes,new Vector3(2,0,0),Quaternion.identity);
		item.transform.SetParent(modleRes.transform.parent);
		item.transform.localScale = new Vector3(1, 1, 1);
		listFlowers.Add(item);
		item.name = listFlowers.Count + string.Empty;
		return item;
		}
		//一直监听动画
		private IEnumerator  playFlower(int count){
		int iCount = count;
		while(true){
		List<int> posXs =	randomList(count);
			// Launches one flower per column every 0.1 to 0.5 s, and the pool grows while earlier
			// tweens are still running.
			for(int i = 0 ; i < iCount ; i++){
			playFlowerAnima (posXs[i]);
			}
			float reTime = UnityEngine.Random.Range(0.1f,0.5f);
			yield return new WaitForSeconds(reTime);
					}
		}
}
