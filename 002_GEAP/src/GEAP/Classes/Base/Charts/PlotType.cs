/*
 * Lists the chart kinds a plot can be: scatter, volcano or heat map.
 */
namespace GEAP.Classes.Base.Charts
{
	enum PlotType
	{
		Scatter,
		Volcano,
		HeatMap
	}
}
