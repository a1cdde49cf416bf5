/*
 * Plays a frame-by-frame sprite animation. Load or Create sizes a sprite array and fills it from
 * Resources, and Begin or Reset shows frame 0. After that, each Perform call shows the current
 * frame and advances to the next once frameDuration has passed. Wrapping past the last frame sets
 * playedOnce.
 */
using UnityEngine;

public class Animation : MonoBehaviour {
	private Sprite[] textures;
	private float lastFrame;
	private int currentFrame;
	private bool playedOnce;
	private float frameDuration=0.1f;
	private SpriteRenderer spriteRenderer;
	
	public string name = string.Empty;
	private string path = "Graphics/";
	public int frames = 6;
	
	void Start () {
		
	}

	private void LoadGraphics() {
		// Appends to the existing path. With name Dog this gives Graphics/Dog/Dog, and frame 3
		// then loads Graphics/Dog/Dog3.
		path = path + name + "/" + name;
		for(int i = 1; i <= frames; i++){
			string texture = path + i.ToString();
			textures[i-1] = Resources.Load<Sprite>(texture);
		}
	}

	public void Create(){
		spriteRenderer = GetComponent<SpriteRenderer>();
		textures = new Sprite[frames];

		LoadGraphics();
	}

	public void Perform () {
		if(Time.time > lastFrame + frameDuration){
			spriteRenderer.sprite = textures[currentFrame];
			lastFrame = Time.time;
			nextFrame();
		}
	}

	public void Begin() {
		currentFrame = 0;
		lastFrame = Time.time;
		spriteRenderer.sprite = textures[currentFrame];
	}

	public void Reset() {
		playedOnce = false;
		currentFrame = 0;
		spriteRenderer.sprite = textures[currentFrame];
	}

	private void nextFrame(){
		currentFrame++;
		if(currentFrame >= frames){
			playedOnce = true;
			currentFrame = 0;
		}
	}

	public bool PlayedOnce(){
		return playedOnce;
	}

	public Animation Load(int frames, string name) {
		this.name = name;
		this.frames = frames;
		// The frames argument is replaced here. Frames returns a fixed count for known names and
		// falls back to the argument only for other names.
		this.frames = Frames(name);
		textures = new Sprite[this.frames];
		Create();

		return this;
	}

	public void SetDuration(float frameDuration) {
		this.frameDuration = frameDuration;
	}

	private int Frames(string name) {
		if(name == "Crosshair")
			return 8;
		else if(name == "Missile")
			return 12;
		else if(name == "PotionRed")
			return 7;
		else if(name == "PotionGreen")
			return 7;
		else if(name == "GreenClock")
			return 12;
		else if(name == "RedClock")
			return 12;
		else if(name == "Dog")
			return 8;
		else if(name == "Explosion")
			return 11;
		else
			return frames;	
	}

}
