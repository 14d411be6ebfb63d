/*
 * Produces a smoothly changing value between about -1 and 1 by walking a random start point
 * diagonally through Perlin noise.
 */
using UnityEngine;

class Noise
{
    Vector2 seed;
    float speed;

    public Noise(float speed)
    {
        this.seed = new Vector2(Random.value, Random.value);
        this.speed = speed;
    }

    public float Update()
    {
        this.seed += (Vector2.one * speed) * Time.deltaTime;

        // Maps Perlin's 0 to 1 range onto -1 to 1.
        return Mathf.PerlinNoise(seed.x, seed.y) * 2.0f - 1.0f;
    }
}
