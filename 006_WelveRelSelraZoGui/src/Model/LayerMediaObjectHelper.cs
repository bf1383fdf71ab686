using System;
using System.Collections;

namespace WelveRel.SelraZo.Gui.Model {
	public class LayerMediaObjectHelper {
		
		public LayerMediaObjectHelper() {
		}

		/// <summary>
		/// Checks if the layer type is valid for the given media object
		/// </summary>
		/// <param name="layerType">Type of layer to check</param>
		/// <param name="mediaObject">Media object for the check</param>
		/// <returns>True, if layer type/media object combination is valid, false otherwise</returns>
		public static bool IsCombinationValid(LayerType layerType, MediaObject mediaObject, bool mappingIsDefined) {
			// With a real resource, validity is decided by the types the resource admits on this
			// layer. Otherwise it is decided by the media object's class.
			IMediaObjectWithResource mowr = mediaObject as IMediaObjectWithResource;
			if (mowr != null && mowr.Resource != null && !(mowr.Resource is NullResource)) {
				Type[] validTypes = GetValidMediaObjectTypes(layerType, mowr.Resource, mappingIsDefined);
				// The combination is valid if the media object's class is one of these types.
				foreach (Type validType in validTypes) {
					if (validType.IsInstanceOfType(mediaObject)) {
						return true;
					}
				}
				return false;
			} else {
				return LayerMediaObjectHelper.GetValidLayerTypes(mediaObject).Contains(layerType);
			}
		}

		/// <summary>
		/// Returns valid media object types for a given layer type
		/// </summary>
		/// <param name="layerType">Type of the layer</param>    
		/// <param name="resource">Resource used by media object to check, can be null</param>    
		/// <param name="mappingIsDefined">Specifies, if the mapping mode is known</param>
		/// <returns>Array of Type objects containing the types. Returns types of the .NET assembly</returns>
		public static Type[] GetValidMediaObjectTypes(LayerType layerType, 
			                                            Resource resource, 
			                                            bool mappingIsDefined) {
			IList types = new ArrayList();

			switch (layerType) {
				case LayerType.Plain:
					// Plain layers accept every resource kind listed here. Dome layers accept only
					// texture, audio and external config resources.
					if (resource is FontResource) {
						if (!types.Contains(typeof(Label))) {
							types.Add(typeof(Label));
						}
					} else if (resource is TextureResource) {
						TextureResource tr = (TextureResource)resource;
						// With a known mapping, only the types matching it are offered; an
						// Unspecified mapping then yields none. With an unknown mapping, all four
						// texture types are offered.
						if (mappingIsDefined) {
							if (tr.Mapping == TextureMapping.Planar) {
								types.Add(typeof(Billboard));
							} else if (tr.Mapping == TextureMapping.Dome) {
								types.Add(typeof(Dome));
								types.Add(typeof(Sphere));
							} else if (tr.Mapping == TextureMapping.Panorama) {
								types.Add(typeof(Panorama));
							} else if (tr.Mapping == TextureMapping.Cube) {
								types.Add(typeof(Sphere));
							}
						} else	{
							types.Add(typeof(Dome));
							types.Add(typeof(Panorama));
							types.Add(typeof(Billboard));
							types.Add(typeof(Sphere));
						}
					} else if (resource is AudioResource) {
						types.Add(typeof(Sound));
					} else if (resource is PlanetariumResource) {
						types.Add(typeof(Planetarium));
					} else if (resource is UniviewResource) {
						types.Add(typeof(Uniview));
					} else if (resource is ExternalConfigResource) {	
						types.Add(typeof(ExternalDevice));
					}
					break;
				case LayerType.Dome:
					if (resource is TextureResource) {
						if (mappingIsDefined) {
							// A dome layer with a texture admits only Dome, and only for Dome
							// mapping.
							if ((resource as TextureResource).Mapping == TextureMapping.Dome) {
								types.Add(typeof(Dome));
							}
						}	else {
							types.Add(typeof(Dome));
						}
					} else if (resource is AudioResource) {
						types.Add(typeof(Sound));
					} else if (resource is ExternalConfigResource) {
						types.Add(typeof(ExternalDevice));
					}
					break;
			}

			Type[] result = new Type[types.Count];
			types.CopyTo(result, 0);
			return result;
		}

		/// <summary>
		/// Returns texture mapping mode for a given media object type
		/// </summary>
		/// <param name="mediaObjectType">Type (of the .NET assembly) to convert</param>
		/// <returns>The mapping mode, or TextureMapping.Unspecified if the type has none</returns>    	
		public static TextureMapping MappingFromMediaObjectType(Type mediaObjectType) {
			// Sphere also maps to Dome. So on a plain layer, Sphere goes to Dome and back to Dome,
			// not Sphere.
			if (mediaObjectType == typeof(Dome)) {
				return TextureMapping.Dome;
			} else if (mediaObjectType == typeof(Panorama)) {
				return TextureMapping.Panorama;
			} else if (mediaObjectType == typeof(Billboard)) {
				return TextureMapping.Planar;
			} else if (mediaObjectType == typeof(Sphere)) {
				return TextureMapping.Dome;
			}
			return TextureMapping.Unspecified;
		}

		/// <summary>
		/// Returns media object type for a given mapping mode
		/// </summary>
		/// <param name="mapping">Mapping mode to convert</param>    
		/// <param name="layerType">Type of the layer</param>    
		/// <returns>Type of the media object</returns>
		public static Type MediaObjectTypeFromMapping(TextureMapping mapping, LayerType layerType) {
			// Dome mapping gives Dome on every layer type. Unspecified gives null.
			switch (layerType) {
				case LayerType.Plain: {
					if (mapping == TextureMapping.Dome) {
						return typeof(Dome);
					} else if (mapping == TextureMapping.Panorama) {
						return typeof(Panorama);
					} else if (mapping == TextureMapping.Planar) {
						return typeof(Billboard);
					} else if (mapping == TextureMapping.Cube) {
						return typeof(Sphere);
					}
					break;
				}
				default:	{
					if (mapping == TextureMapping.Dome) {
						return typeof(Dome);
					} else if (mapping == TextureMapping.Panorama) {
						return typeof(Panorama);
					} else if (mapping == TextureMapping.Planar) {
						return typeof(Billboard);
					} else if (mapping == TextureMapping.Cube) {
						return typeof(Sphere);
					}
					break;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets valid layer types for a certain layer
		/// </summary>
		/// <param name="layer">The layer being analyzed</param>
		/// <returns>
		/// A list with valid LayerType values.
		/// </returns>
		/// <remarks>
		/// Ignoring the layer type requirements of all media
		/// objects on all tracks with that layer, this function
		/// returns valid LayerType candidates for a layer.
		/// </remarks>
		public static IList GetValidLayerTypes(Layer layer) {
			// Starts from all layer types and intersects with each media object's list on this
			// layer's tracks. A layer with no show or no media keeps every type. The index
			// advances only when an entry is kept.
			IList types = new ArrayList();
			foreach (LayerType ltype in Enum.GetValues(typeof(LayerType))) {
				types.Add(ltype);
			}

			if (layer.ShowObj != null) {
				foreach (Chapter chapter in layer.ShowObj.Chapters) {
					foreach (Track track in chapter.Tracks) {
						if (track.Layer == layer) {
							foreach (MediaObject mo in track.MediaObjects) {
								IList mir = GetValidLayerTypes(mo);
								int index = 0;
								while (index < types.Count) {
									if (mir.Contains(types[index])) {
										++index;
									} else {
										types.RemoveAt(index);
									}
								}
							}
						}
					}
				}
			}
			return types;
		}

		/// <summary>
		/// Gets valid layer types for a media object
		/// </summary>
		/// <param name="mediaObject">The media object or null</param>
		/// <returns>
		/// A list with valid LayerType values.
		/// If the parameter is null, an empty list is returned.
		/// If the parameter is a dome, a list containing a
		/// LayerType.Dome is returned. If it is a panorama, 
		/// a list containing a LayerType.Plain is returned.
		/// </returns>    
		public static IList GetValidLayerTypes(MediaObject mediaObject) {
			IList types = new ArrayList();
			// A class not listed gets an empty list, which empties any layer intersection it
			// joins.
			if (mediaObject is Dome) {
				types.Add(LayerType.Dome);
			}	else if (mediaObject is Sound || mediaObject is ExternalDevice || mediaObject is Uniview) {
				types.Add(LayerType.Dome);
				types.Add(LayerType.Plain);
			} else if (mediaObject is Billboard || mediaObject is Label) {
				types.Add(LayerType.Plain);
			}	else if (mediaObject is Panorama || mediaObject is Circle || mediaObject is LineSet || mediaObject is Sphere || 
				       mediaObject is Scale || mediaObject is Planetarium || mediaObject is Grid) {
				types.Add(LayerType.Plain);
			}
			return types;
		}

		/// <summary>
		/// Returns which texture mappings are valid in the given context.
		/// </summary>
		/// <param name="resource">A texture resource</param>
		/// <returns>A list with texture mapping modes</returns>
		public static IList GetValidTextureMappings(TextureResource resource) {
			IList mappings = new ArrayList();
			// Unspecified is never offered.
			foreach (TextureMapping mapping in Enum.GetValues(typeof(TextureMapping))) {
				if (mapping != TextureMapping.Unspecified) {
					mappings.Add(mapping);
				}
			}
			// Intersects over every media object in any track that uses this resource. An unused
			// resource, or one without a show, keeps all mappings.
			if (resource.ShowObj != null) {
				foreach (Chapter chapter in resource.ShowObj.Chapters) {
					foreach (Track track in chapter.Tracks) {
						foreach (MediaObject mo in track.MediaObjects) {
							if (mo is IMediaObjectWithResource && 
								  (mo as IMediaObjectWithResource).Resource == resource) {
								IList tmp = GetValidTextureMappings(mo as IMediaObjectWithResource);
								int index = 0;
								while (index < mappings.Count) {
									if (tmp.Contains(mappings[index])) {
										index++;
									} else {
										mappings.RemoveAt(index);
									}
								}
							}
						}
					}
				}
			}
			return mappings;
		}

		/// <summary>
		/// Returns which texture mappings are valid in the given context.
		/// </summary>
		/// <param name="mediaObject">A media object that is assigned a texture resource</param>
		/// <returns>A list with texture mapping modes</returns>
		public static IList GetValidTextureMappings(IMediaObjectWithResource mediaObject) {
			IList mappings = new ArrayList();
			// Sphere admits Dome and Cube. Any other class gets an empty list.
			if (mediaObject is Dome) {
				mappings.Add(TextureMapping.Dome);
			} else if (mediaObject is Panorama) {
				mappings.Add(TextureMapping.Panorama);
			} else if (mediaObject is Billboard) {
				mappings.Add(TextureMapping.Planar);
			} else if (mediaObject is Sphere) {
				mappings.Add(TextureMapping.Dome);
				mappings.Add(TextureMapping.Cube);
			}
			return mappings;
		}

	}

}
