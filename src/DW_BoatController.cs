//
// DW_BoatController.cs
//////////////////////////////////////////////////////

using UnityEngine;

/// <summary>
/// Drives a boat each frame: it reads throttle and steering from the shared game controller, moves
/// a signed speed toward a cap that pickups can raise or lower for a few seconds, and pushes the
/// Rigidbody along its horizontal facing. The same speed sets how far the body rocks and how the
/// engine sound's pitch changes. Trigger and collision handlers play effects, grant time, end the
/// game or shorten the clock, all through the Main singleton. Throttle input is read at the end of
/// Update, so each frame acts on the previous frame's value.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class DW_BoatController : MonoBehaviour {
	public Transform body;
	public float shakvalue = 5;
	public float shakenowtime;
	public float shakeSpeed = 10;//减速震动变小
	
	//移动速度
	public float MovementSpeed = 1400f;//移动速度
	public float movementSpeedMax = 100f;//最大移动速度

	public float moveAddSpeed = 10;//加速摄速
	public float RotationSpeed = 20f;
	public int motodir;//0,-1,1
	public int ctrldir;//0,-1,1

	public float maxPitch = 1.5f;//最大声音
	public float lowPitch = 0.5f;//最小声音

	public AudioSource motosound;
	public float addPitchSpeed = 1f;//加速度
	public float resetSpeedTime;//重置减速时间

	void Start () 
	{
		if(Main.GetSingle().isSoundOn)
		{
			motosound.Play();
			motosound.pitch = 0;
		}
	}      
	
	void Update () 
	{
		//水面到最底高度
		if(transform.position.y < -3 )
		{
			if(Main.GetSingle().gamerunctrl.isLose == false)
				Main.GetSingle().gamerunctrl.isLose = true;
		}

			   
		// When the timer runs out the cap and top pitch go back to 150 and 1.5 on every frame,
		// which replaces the field defaults and any pickup values.
		if(resetSpeedTime>0)//减速剩余时间
		{
			resetSpeedTime -= Time.deltaTime;
		}else 
		{
			movementSpeedMax = 150;
			maxPitch = 1.5f;//最大声音
			resetSpeedTime = 0;
		}

		// Example: speed 150 with cap 150 gives an amplitude of 5 and a rate of 4; speed 300 with
		// cap 150 gives a rate of 7, which is clamped to 5.
		shakvalue = MovementSpeed/movementSpeedMax*4+1;
		shakeSpeed = MovementSpeed/movementSpeedMax*3+1;
		if(shakeSpeed > 5) shakeSpeed = 5;
		shakenowtime += shakeSpeed*Time.deltaTime;

		// The sine term is offset by half the amplitude, so the tilt swings between 0 and
		// shakvalue degrees.
		body.localRotation = Quaternion.Euler(shakvalue/2*Mathf.Sin(shakenowtime)+shakvalue/2, 0, 0);//惯性

		//ios 暂停声音
		if(Main.GetSingle().gamerunctrl.ispause == true)
		{
			motosound.volume = 0;
		}else motosound.volume = 1;

		if(motodir != 0)
		{
			if(motodir == 1)//加速
			{
				// Both checks can run in one frame, so at the cap the speed hovers there; above
				// it, it falls at a fifth of the gain rate.
				if(MovementSpeed <= movementSpeedMax)//最大速度
				{	
					MovementSpeed += motodir * moveAddSpeed * Time.deltaTime;//惯性加强
				}
				
				if(MovementSpeed >= movementSpeedMax)//最大速度超过
				{
					MovementSpeed -= motodir * moveAddSpeed * 0.2f * Time.deltaTime;//惯性减小
				}

				if(motosound.pitch < maxPitch)
				{
					motosound.pitch += addPitchSpeed*Time.deltaTime;
				}else
				{
					motosound.pitch -= addPitchSpeed*0.2f*Time.deltaTime;
				}
			}

			if(motodir == -1)//刹车
			{
				// Reverse speed is limited to half the cap, for example -75 when the cap is 150.
				if(MovementSpeed >= -movementSpeedMax*0.5f)//最大速度
				{
					MovementSpeed += motodir * moveAddSpeed * Time.deltaTime;//惯性加强
				}
				if(MovementSpeed <= -movementSpeedMax*0.5f)//最大速度超过
				{
					MovementSpeed -= motodir * moveAddSpeed * 0.2f * Time.deltaTime;//惯性减小
				}

				if(motosound.pitch > lowPitch)
				{
					motosound.pitch -= addPitchSpeed*Time.deltaTime;
				}else
				{
					motosound.pitch = lowPitch;
				}

			}
		}else//没有加速
		{
			// With no throttle, speed moves toward zero at half the gain rate and can step
			// slightly past zero.
			if(MovementSpeed >0)
			{
				MovementSpeed -= moveAddSpeed*Time.deltaTime*0.5f;
			}
			
			if(MovementSpeed < 0)
			{
				MovementSpeed += moveAddSpeed*Time.deltaTime*0.5f;
			}

			if(motosound.pitch > 0)
			{
				motosound.pitch -= addPitchSpeed*Time.deltaTime*0.5f;
			}
			
			if(motosound.pitch <0)
			{
				motosound.pitch += addPitchSpeed*Time.deltaTime*0.5f;
			}
		}
		
		Vector3 movement = new Vector3(transform.forward.x, 0, transform.forward.z) * MovementSpeed;
		// With VelocityChange and deltaTime, the velocity gained each frame is the speed
		// multiplied by the frame time.
		rigidbody.AddForce(movement*Time.deltaTime, ForceMode.VelocityChange);

		//胜利
		if(Main.GetSingle().gamerunctrl.iswin == true)
		{
			// After a win the method returns before steering and the input read, so motodir stays
			// 0 and the boat coasts.
			motodir = 0; return;
		}
			
		// Steering only works above 30 units of speed in either direction.
		if(Mathf.Abs(MovementSpeed) > 30)//最积极速度才可以转向
		{
			rigidbody.AddTorque(0, -Main.GetSingle().gamerunctrl.shipdir.dirvalue*RotationSpeed*Time.deltaTime, 0, ForceMode.VelocityChange);
		}
		
		motodir = Main.GetSingle().gamerunctrl.motodir.dir;
	}

	void OnCollisionEnter(Collision collision)
	  {
			if( collision.gameObject.name=="fb")
			{	
			   	Main.GetSingle().PlayEffect("hit",1);
			}
			
			if( collision.gameObject.name=="danger")
			{	
			   	Main.GetSingle().PlayEffect("dead",1);
			}
	}

	void OnTriggerEnter(Collider other)
	{

		
		if(other.gameObject.name == "slowtime")//减速
		{
			if( (other.gameObject.GetComponent<ItemCtrl>().isover) == false)
			{
				Main.GetSingle().PlayEffect("slowtime",1);
				other.gameObject.GetComponent<ItemCtrl>().StarEndAnimate();
				movementSpeedMax = 80;
				MovementSpeed = 80;
				maxPitch = 1;//最大声音
				// Timers add up, so two pickups in a row give 6 seconds.
				resetSpeedTime +=3;
			}
		}

		if(other.gameObject.name == "boost")//加速
		{
			if( (other.gameObject.GetComponent<ItemCtrl>().isover) == false)
			{
				Main.GetSingle().PlayEffect("boost",1);
				movementSpeedMax = 250;
				MovementSpeed = 250;
				maxPitch = 1.8f;//最大声音
				resetSpeedTime +=3;
				other.gameObject.GetComponent<ItemCtrl>().StarEndAnimate();
			}
		}

		//胜利-到达终点
		if(other.gameObject.name == "door")//终点
		{
			if(Main.GetSingle().gamerunctrl.isLose == false && Main.GetSingle().gamerunctrl.iswin == false)
			{
				Main.GetSingle().PlayEffect("win",1);
				Main.GetSingle().gamerunctrl.iswin = true;
			}
		}

		//失败 - 到达边界 
		if(other.gameObject.name == "out")
		{
			// Leaving the bounds leaves at most 3 seconds on the clock.
			if(Main.GetSingle().gamerunctrl.gameTime > 3)//3秒
			{
				Main.GetSingle().gamerunctrl.gameTime = 3;
			}

			// Looking up the renamed object keeps the warning to one instance; its prefab local
			// position is restored after it is parented to the camera.
			if(GameObject.Find("Warmming") == null)
			{
				GameObject warmming = (GameObject)GameObject.Instantiate(Resources.Load("warmming"));
				Vector3 pos = warmming.transform.localPosition;
				warmming.transform.parent = GameObject.Find("tk2dCamera").transform;

				warmming.transform.localPosition = pos;
				warmming.name = "Warmming";
			}
		}

		//增加时间
		if(other.gameObject.name == "dolphin")//海豚
		{
			// The isover check stops one dolphin from adding time more than once.
			if( (other.gameObject.GetComponent<Dolphin>().isover) == false)
			{
				Main.GetSingle().PlayEffect("dolphin",1);
				Main.GetSingle().gamerunctrl.gameTime += (other.gameObject.GetComponent<Dolphin>().addTime);
				other.gameObject.GetComponent<Dolphin>().StarEndAnimate();
			}
		}
	}
}
