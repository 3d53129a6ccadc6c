/*
 * Answers what the sea is like at a world position by sampling map textures. Evaluate first reads
 * the land mask; over water it samples the temperature, depth and seabed textures and maps each
 * through an AnimationCurve, while over land it returns fixed zero values. Every lookup goes
 * through WorldToPixelSpace, which asks WorldMap for normalized coordinates and scales them to
 * that texture's size.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GamePlay.FishingConditions
{
    public sealed class FishingConditions 
    {
        [Serializable]
        public class Settings 
        {
            public TemperatureGeneration Temperature;
        }

        public struct Result
        {
            public enum ResultType { Water, Land }

            public ResultType Type;
            public Temperature Temperature;
            public float Depth;
            public float Seabed;
        }
        
        /// <summary>
        /// Writes the seed into the Perlin material once at construction; the material is a shared
        /// asset, so the value applies wherever that material is used.
        /// </summary>
        internal FishingConditions(FishingConditionsData data, Settings settings, WorldMap worldMap)
        {
            _Data = data;
            _Settings = settings;
            _WorldMap = worldMap;

            // Init
            _Data.Perlin.SetFloat(_Seed, data.Seed);
        }

        public Result Evaluate(Vector3 worldPosition)
        {
            var type = EvaluateType(worldPosition);
            switch (type)
            {
                case Result.ResultType.Water:
                    return new Result {
                        Type = Result.ResultType.Water,
                        Temperature = EvaluateTemperature(worldPosition),
                        Depth = EvaluateDepth(worldPosition),
                        Seabed = EvaluateSeabed(worldPosition)
                    };
                case Result.ResultType.Land:
                    return new Result {
                        Type = Result.ResultType.Land,
                        Temperature = Temperature.FromCelsius(0),
                        Depth = 0,
                        Seabed = 0
                    };
                // Unreachable while EvaluateType returns only Water or Land.
                default: throw new InvalidOperationException();
            }
        }


        private Result.ResultType EvaluateType(Vector3 worldPosition)
        {
            var position = WorldToPixelSpace(worldPosition, _Data.LandMask);

            var result = _Data.LandMask.GetPixel(position.x, position.y);
            // Grayscale 0.5 or less counts as water, so a mid-gray pixel at exactly 0.5 is water.
            if (result.grayscale <= 0.5f)
            {
                return Result.ResultType.Water;
            }

            return Result.ResultType.Land;
        }

        private Temperature EvaluateTemperature(Vector3 worldPosition)
        {
            // Temperature samples the texture held in Settings rather than in the data asset, and
            // reads the curve's output as degrees Celsius.
            var position = WorldToPixelSpace(worldPosition, _Settings.Temperature.Greyscale2D);

            var result = _Settings.Temperature.Greyscale2D.GetPixel(position.x, position.y);
            var temperature = Temperature.FromCelsius(_Data.TemperatureCurve.Evaluate(result.grayscale));

            return temperature;
        }

        private float EvaluateDepth(Vector3 worldPosition)
        {
            var position = WorldToPixelSpace(worldPosition, _Data.DepthData);

            var result = _Data.DepthData.GetPixel(position.x, position.y);
            var depth = _Data.DepthCurve.Evaluate(result.grayscale);

            return depth;
        }

        private float EvaluateSeabed(Vector3 worldPosition)
        {
            var position = WorldToPixelSpace(worldPosition, _Data.SeabedData);

            var result = _Data.SeabedData.GetPixel(position.x, position.y);
            // Seabed reads only the red channel, whereas depth and temperature use grayscale.
            var seabed = _Data.SeabedCurve.Evaluate(result.r);
            
            return seabed;
        }

        /// <summary>
        /// Uses the normalized x and z, ignoring height, and truncates toward zero: normalized
        /// (0.25, _, 0.75) on a 1024 by 512 texture gives pixel (256, 384).
        /// </summary>
        private Vector2Int WorldToPixelSpace(Vector3 worldPosition, Texture texture)
        {
            Vector3 pixelSpace = _WorldMap.WorldToNormalizedSpace(worldPosition);
            
            return new Vector2Int((int) (pixelSpace.x * texture.width), (int) (pixelSpace.z * texture.height));
        }
        
        
        private readonly FishingConditionsData _Data;
        private readonly Settings _Settings;
        private readonly WorldMap _WorldMap;

        /// <summary>
        /// Shader property ID looked up once for the type.
        /// </summary>
        private static readonly int _Seed = Shader.PropertyToID("_Z");
    }
}
