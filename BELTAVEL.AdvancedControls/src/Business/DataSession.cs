using System;
using System.Collections.Generic;
using System.Linq;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.AdvancedControls.Business
{
	/// <summary>
	/// DataSession: object to hold the ensemble data, processing parameters, and averages
	/// An object of this class is created whenever data is read into program
	/// </summary>
	public class DataSession
	{
		//Ensemble data
		public long MinTimeStamp { get; set; }
		public long MaxTimeStamp { get; set; }
		private const int MAX_ENS = 20000;
		public List<ProcPD0Ensemble> ensembles = new List<ProcPD0Ensemble>();
		public bool StopAdding { get; set; }
		public bool Disabled { get; set; }

		public EnsembleProcessingParams ProcParams = new EnsembleProcessingParams();
		public Transformation Transformation = new Transformation();

		//average data 
		public EnsembleProcessingParams AvgProcParams = new EnsembleProcessingParams();
		public Transformation AvgTransformation = new Transformation();

		public AveragedPD0Ensemble AvgEnsemble;

		public DataSession()
		{
			AvgEnsemble = new AveragedPD0Ensemble(AvgProcParams, AvgTransformation);
			MaxEnsembles = DataSession.MAX_ENS;
			Disabled = false;
			StopAdding = false;
		}

		public int MaxEnsembles { get; set; }

		public void Cleanup()
		{
			if (ensembles != null)
			{
				for (int i = 0; i < ensembles.Count; i++)
				{
					ensembles[i].Cleanup();
					ensembles[i] = null;
				}

				ensembles.Clear();
			}
			ensembles = null;

			AvgEnsemble = null;
			ProcParams = null;
			Transformation = null;
			AvgProcParams = null;
			AvgTransformation = null;
		}

		~DataSession()
		{
			Cleanup();
		}

		public void Clear()
		{
			//clear out all of ensembles chunks
			ensembles.Clear();
			ResetAverage();
			MinTimeStamp = 0;
			MaxTimeStamp = 0;
			StopAdding = false;
		}

		public void ResetAverage()
		{
			AvgEnsemble.Reset();
		}

		public ProcPD0Ensemble GetAveragedEnsemble()
		{
			AvgEnsemble.Average();
			return AvgEnsemble;
		}

		public ProcPD0Ensemble GetLastEnsemble()
		{
			int count = ensembles.Count;
			if (count != 0)
			{
				return ensembles[count - 1];
			}
			return null;
		}

		public ProcPD0Ensemble GetFirstEnsemble()
		{
			if (ensembles.Count != 0)
			{
				return ensembles[0];
			}
			return null;
		}

		public void AddEnsemble(PD0Ensemble ens)
		{
			//Sometimes we get left over ensembles from a real time file when a new one is loaded
			//because of this a real time ensemble might be larger than good file ensemble, in this case we need to ignore real time ensembles
			//after a good one has been added
			if (StopAdding || Disabled)
				return;

			//timestamps are stored and represent when the ensembles came in
			//we need a min and max to be able to estimate sample rate and ensembles per minute
			if (MinTimeStamp == 0)
			{
				MinTimeStamp = ens.VariableLeader.Timestamp;
				MaxTimeStamp = ens.VariableLeader.Timestamp;
			}
			else
			{
				if (ens.VariableLeader.Timestamp < MinTimeStamp)
				{
					StopAdding = true; //ignore ensembles after a real time one has been added
					return;
				}
				else
				{
					int count = ensembles.Count;
					if (count > 1 && ens.VariableLeader.EnsembleNumber < ensembles[count - 1].VariableLeader.EnsembleNumber)
					{
						StopAdding = true;
						return;
					}
					if (count > 1 && ens.VariableLeader.Timestamp < ensembles[count - 1].VariableLeader.Timestamp)
					{
						StopAdding = true;
						return;
					}
					MinTimeStamp = Math.Min(MinTimeStamp, ens.VariableLeader.Timestamp);
					MaxTimeStamp = Math.Max(MaxTimeStamp, ens.VariableLeader.Timestamp);
				
				}

			}

			//create a copy of the ensemble using the processing params and transformation, so if they change the api can be redrawn 
			ProcPD0Ensemble newEns = new ProcPD0Ensemble(ens.EnsembleDataArray(), ProcParams, Transformation);

			if (ensembles != null)
			{
				if (ensembles.Count >= MaxEnsembles)
				{
					//thin out the ensembles to save memory
					List<ProcPD0Ensemble> tmp = new List<ProcPD0Ensemble>();
					for (int i = 0, count = ensembles.Count; i < count; i += 2)
					{
						tmp.Add(ensembles[i]);
					}
					ensembles.Clear();
					ensembles = tmp;
				}

				ensembles.Add(newEns);
				AddToAverage(newEns);
			}
		}

		//average ensembles as they come in
		void AddToAverage(ProcPD0Ensemble ens)
		{
			if (!Disabled)
				AvgEnsemble.Add(ens);
		}

		void ProcessEnsemble(ProcPD0Ensemble ens)
		{
			AvgEnsemble.Add(ens);
		}

		public void DeploymentToDataSession(Deployment deployment)
		{
			Setting setting = deployment.GetSettingById(SettingId.IndexVelocityStartCell);
			Setting setting2 = deployment.GetSettingById(SettingId.IndexVelocityEndCell);
			int firstMeanVelCell = (int)setting.Value;
			int lastMeanVelCel = (int)setting2.Value;

			setting = deployment.GetSettingById(SettingId.TransducerElevation);
			double transduerElevation = setting.Value;

			ProcParams.FirstMeanVelCell = AvgProcParams.FirstMeanVelCell = firstMeanVelCell;
			ProcParams.LastMeanVelCel = AvgProcParams.LastMeanVelCel = lastMeanVelCel;
			ProcParams.TransducerElevation = AvgProcParams.TransducerElevation = transduerElevation;
		}
	}
}
