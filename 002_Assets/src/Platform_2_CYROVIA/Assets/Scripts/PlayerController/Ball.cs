using UnityEngine;

public class Ball : MonoBehaviour 
{
	public static GameObject ball;

	private void Awake()
	{
		ball = gameObject;
	}

	private void Update()
	{
		//while a game is on, the ball falling below the main camera's view ends it
		if (PlayerController.start && Camera.main.WorldToScreenPoint(transform.position).y < 0) {
			PlayerController.GameOver();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		//the foot kicked the ball: one more point
		if (collision.gameObject == PlayerController.Instance.foot) {
			PlayerController.score++;
			PlayerController.Instance.scoreText.text = PlayerController.score.ToString();
			PlayerController.Instance.scoreText.renderer.enabled = true;
			PlayerController.Instance.scoreBG.renderer.enabled = true;
			PlayerController.sfx_BallKick.PlayOneShot (PlayerController.ballKick [Random.Range(0, PlayerController.ballKick.Length)]);
		}
	}
}
