/*
 * Names the two modes a plot layer can take, static or dynamic.
 */
namespace GEAP.Classes.Base.Charts
{
	enum PlotLayerMode
	{
		Static,
		Dynamic
	}
}
