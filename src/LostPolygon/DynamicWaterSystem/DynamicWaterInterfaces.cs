/*
 * Contracts for a dynamic water system. They cover sampling the water level at a point, a fluid
 * volume that has a transform, size, density, box collider and splashes, mesh normal and tangent
 * settings, and a solver's field lookup. They also include a struct that bundles raw mesh arrays.
 */
using UnityEngine;

namespace LostPolygon.DynamicWaterSystem
{
	public interface IDynamicWaterFieldState
	{
		float GetWaterLevel(Vector3 position);
		float GetWaterLevel(float x, float y, float z);
		/// <summary>
		/// This overload takes only horizontal coordinates, x and z.
		/// </summary>
		float GetWaterLevel(float x, float z);
	}

	public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState
	{
		Transform transform { get; }
		Vector2 Size { get; }
		float Density { get; }
		BoxCollider Collider { get; }
		void CreateSplash(Vector3 center, float radius, float force);
	}

	public interface IDynamicWaterMeshSettings
	{
		bool CalculateNormals { get; }
		bool UseFastNormals { get; }
		bool SetTangents { get; }
	}

	public interface IDynamicWaterSolverFieldState
	{
		float GetFieldValue(float x, float z);
	}

	/// <summary>
	/// Only visible inside this assembly. It groups the per-vertex arrays and triangle indices of
	/// one mesh.
	/// </summary>
	internal struct MeshStruct
	{
		public int[] Triangles;
		public Vector3[] Vertices;
		public Vector3[] Normals;
		public Vector4[] Tangents;
		public Vector2[] UV;
		public Color32[] Colors32;
	}
}
