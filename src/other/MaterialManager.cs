/*
 * Loads one material per visual state in Init and hands them out by state through the indexer,
 * falling back to a default material for any state that has none.
 */
using System.Collections.Generic;
using UnityEngine;
using plug;
using game;
using game.manager;
using data;

namespace other {
    public class MaterialManager : Class_Singleton<MaterialManager> {
        readonly Dictionary<VisualState, Material> Materials = new Dictionary<VisualState, Material>();
        public Material circleMaterial;
        private Material defaultMaterial;
        public Material this[VisualState state] {
            get {
                if(!Materials.ContainsKey(state)) {
                    return defaultMaterial;
                }

                return Materials[state];
            }
        }

        protected override void Init() {
            defaultMaterial = Loader.ResourceLoad<Material>("Material/VisualChanger/Default_Material");
            circleMaterial = Loader.ResourceLoad<Material>("Material/VisualChanger/Circle_Material");

            // Reads the first 13 entries of Shader_Path.shaderPaths and maps entry i to
            // (VisualState)i. A load that returns null leaves that state unmapped, so the indexer
            // serves the default for it.
            for(int i = 0; i < 13; i++) {
                defaultMaterial = Loader.ResourceLoad<Material>("Material/VisualChanger/Default_Material");
                var mat = Loader.ResourceLoad<Material>(Shader_Path.shaderPaths[i]);

                if(mat != null) {
                    Materials.Add((VisualState)i, mat);
                }
            }
        }
    }
}
