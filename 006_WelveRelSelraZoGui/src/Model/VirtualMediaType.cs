/*
 * Kinds of virtual media, each grouped by an EnumDescription into the category video, image or
 * audio. Every description also gives resource ids for a display name and a description. Each also
 * has a short lowercase string form.
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// An enumeration containing the types of virtual media known.
	/// </summary>
	public enum  VirtualMediaType
	{
		/// <summary>
		/// NONE is zero and has no description, so it is the default value and belongs to no
		/// category.
		/// </summary>
		NONE=0,

		/// <summary>
		/// Resource ids follow one pattern, "model.virtualModelTypes." then a per-member key, then
		/// ".DisplayName" or ".Description"; AsString, here "domevideo", is separate from the
		/// member name.
		/// </summary>
		[EnumDescription (
			 Category="video",
			 DisplayNameId="model.virtualModelTypes.videoDome.DisplayName",
			 DescriptionId="model.virtualModelTypes.videoDome.Description",
			 AsString="domevideo")]
		VIDEO_DOME,

		[EnumDescription (
			 Category="video",
			 DisplayNameId="model.virtualModelTypes.videoPlanar.DisplayName",
			 DescriptionId="model.virtualModelTypes.videoPlanar.Description",
			 AsString="planarvideo")]
		VIDEO_PLANAR,

		[EnumDescription (
			 Category="video",
			 DisplayNameId="model.virtualModelTypes.videoDirect.DisplayName",
			 DescriptionId="model.virtualModelTypes.videoDirect.Description",
			 AsString="directvideo")]
		VIDEO_DIRECT,

		[EnumDescription (
			 Category="video",
			 DisplayNameId="model.virtualModelTypes.videoRender.DisplayName",
			 DescriptionId="model.virtualModelTypes.videoRender.Description",
			 AsString="rendervideo")]
		VIDEO_RENDER,

		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imageDome.DisplayName",
			 DescriptionId="model.virtualModelTypes.imageDome.Description",
			 AsString="domeimage")]
		IMAGE_DOME,

		/// <summary>
		/// Each map variant is its own value, with its own string form, "domemap" here and
		/// "cubemap" for IMAGE_CUBEMAP.
		/// </summary>
		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imageDomeMap.DisplayName",
			 DescriptionId="model.virtualModelTypes.imageDomeMap.Description",
			 AsString="domemap")]
		IMAGE_DOMEMAP,

		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imagePlanar.DisplayName",
			 DescriptionId="model.virtualModelTypes.imagePlanar.Description",
			 AsString="planarimage")]
		IMAGE_PLANAR,

		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imageDirect.DisplayName",
			 DescriptionId="model.virtualModelTypes.imageDirect.Description",
			 AsString="directimage")]
		IMAGE_DIRECT,

		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imageCube.DisplayName",
			 DescriptionId="model.virtualModelTypes.imageCube.Description",
			 AsString="cubeimage")]
		IMAGE_CUBE,

		[EnumDescription (
			 Category="image",
			 DisplayNameId="model.virtualModelTypes.imageCubeMap.DisplayName",
			 DescriptionId="model.virtualModelTypes.imageCubeMap.Description",
			 AsString="cubemap")]
		IMAGE_CUBEMAP,

		/// <summary>
		/// AUDIO is the only member in the audio category.
		/// </summary>
		[EnumDescription (
			 Category="audio",
			 DisplayNameId="model.virtualModelTypes.audio.DisplayName",
			 DescriptionId="model.virtualModelTypes.audio.Description",
			 AsString="audio")]
		AUDIO
	}
}
