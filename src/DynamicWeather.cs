/*
 * Switches the scene between clear and rainy looks by changing fog colour, skybox exposure, the
 * cloud material tint, a rain object and a rain sound. Rain and NoRain are public entry points,
 * and each undoes the other's settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DynamicWeather : MonoBehaviour
{
	public Material cloud;

	public Color white;

	public Color gray;

	public GameObject rain;

	public Color fogColor1;

	public Color fogColor5;

	public AudioSource RainSound;

	private Color white1 = Color.white;

	private void Awake()
	{
	}

	private void Start()
	{
		// Only scene build index 3 starts with clear fog, full skybox exposure and a white cloud
		// tint at half alpha.
		if (SceneManager.GetActiveScene().buildIndex == 3)
		{
			RenderSettings.fogColor = fogColor1;
			white1.a = 0.5f;
			cloud.SetColor("_TintColor", white1);
			RenderSettings.skybox.SetFloat("_Exposure", 1f);
		}
	}

	public void Rain()
	{
		RainSound.Play();
		// Exposure drops from 1 to 0.4 in rain, and NoRain restores it to 1.
		RenderSettings.skybox.SetFloat("_Exposure", 0.4f);
		cloud.SetColor("_TintColor", gray);
		rain.SetActive(true);
		NRF5();
	}

	public void NoRain()
	{
		RainSound.Stop();
		RenderSettings.skybox.SetFloat("_Exposure", 1f);
		cloud.SetColor("_TintColor", white);
		rain.SetActive(false);
		RNF5();
	}

	private void NRF5()
	{
		RenderSettings.fogColor = fogColor5;
	}

	private void RNF5()
	{
		RenderSettings.fogColor = fogColor1;
	}
}
