/*
 * Derives the ExpressionType for expression operands, function parameters, function variables and
 * model fields. ExpressionHelper merges two types at a time: an Integer and Real pair widens to
 * Real, and a Null defers to the other side. It then folds that rule across an array of
 * expressions. Each of the three other classes is a switch. Its static GetType builds a fresh
 * instance and passes it to the entity's Accept, which calls back the Get overload for the
 * entity's concrete class, and every overload returns a fixed ExpressionType.
 */
using System;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public static class ExpressionHelper
    {
        /// <summary>
        /// An Integer and Real pair gives Real in either order. A Null on one side gives the other
        /// side. Any other pair keeps type1, so String with Integer gives String, while Integer
        /// with String gives Integer.
        /// </summary>
        public static ExpressionType GetCommonType(ExpressionType type1, ExpressionType type2)
        {
            if (type1 == ExpressionType.Integer && type2 == ExpressionType.Real)
                return ExpressionType.Real;
            else if (type1 == ExpressionType.Real && type2 == ExpressionType.Integer)
                return ExpressionType.Real;
            else if (type1 == ExpressionType.Null)
                return type2;
            else if(type2 == ExpressionType.Null)
                return type1;
            else
                return type1;
        }

        /// <summary>
        /// Folds the pairwise rule from left to right, starting from the first element, which is
        /// then merged with itself. Example: Integer, Real, Integer gives Integer, then Real, then
        /// Real. Null, Integer gives Null, then Integer. An empty array fails on exps[0], and a
        /// null element fails on item.Type.
        /// </summary>
        public static ExpressionType GetCommonType(Expression[] exps)
        {
            ExpressionType ret = exps[0].Type;

            foreach (var item in exps)
                ret = GetCommonType(ret, item.Type);

            return ret;
        }
    }

    public class ParameterExpressionType : IFunctionParameterSwitch<ExpressionType>
    {
        /// <summary>
        /// Each call allocates a new switch, which holds no state, so no instance is shared between
        /// calls.
        /// </summary>
        public static ExpressionType GetType(FunctionParameter parameter)
        {
            return parameter.Accept(new ParameterExpressionType());
        }

        public ExpressionType Get(IntParameter entity)
        {
            return ExpressionType.Integer;
        }


        public ExpressionType Get(StringParameter entity)
        {
            return ExpressionType.String;
        }


        public ExpressionType Get(BooleanParameter entity)
        {
            return ExpressionType.Boolean;
        }


        /// <summary>
        /// Nomenclature parameters map to NomenclatureItem, the only parameter kind here that is
        /// not a plain scalar type.
        /// </summary>
        public ExpressionType Get(NomenclatureParameter entity)
        {
            return ExpressionType.NomenclatureItem;
        }


        public ExpressionType Get(RealParameter entity)
        {
            return ExpressionType.Real;
        }


        public ExpressionType Get(DateParameter entity)
        {
            return ExpressionType.Date;
        }

        public ExpressionType Get(DurationParameter entity)
        {
            return ExpressionType.Duration;
        }

    }
    
    /// <summary>
    /// Unlike ParameterExpressionType, this switch maps no variable to NomenclatureItem.
    /// </summary>
    public class VariableExpressionType : IFunctionVariableSwitch<ExpressionType>
    {
        public static ExpressionType GetType(FunctionVariable variable)
        {
            return variable.Accept(new VariableExpressionType());
        }

        public ExpressionType Get(IntVariable entity)
        {
            return ExpressionType.Integer;
        }


        public ExpressionType Get(StringVariable entity)
        {
            return ExpressionType.String;
        }


        public ExpressionType Get(BooleanVariable entity)
        {
            return ExpressionType.Boolean;
        }

        public ExpressionType Get(RealVariable entity)
        {
            return ExpressionType.Real;
        }

        public ExpressionType Get(DateVariable entity)
        {
            return ExpressionType.Date;
        }

        public ExpressionType Get(DurationVariable entity)
        {
            return ExpressionType.Duration;
        }
    }
    public class ModelFieldExpressionType : IModelFieldSwitch<ExpressionType>
    {
        #region Methods

        public static ExpressionType GetType(ModelField field)
        {
            return field.Accept(new ModelFieldExpressionType());
        }

        #endregion

        #region IModelFieldSwitch<ExpressionType> Membres

        public ExpressionType Get(StringModelField entity)
        {
            return ExpressionType.String;
        }

        public ExpressionType Get(IntegerModelField entity)
        {
            return ExpressionType.Integer;
        }

        /// <summary>
        /// A reference field is typed as a plain Integer, the same as IntegerModelField.
        /// </summary>
        public ExpressionType Get(IntegerReferenceModelField entity)
        {
            return ExpressionType.Integer;
        }

        public ExpressionType Get(RealModelField entity)
        {
            return ExpressionType.Real;
        }

        public ExpressionType Get(DateModelField entity)
        {
            return ExpressionType.Date;
        }

        public ExpressionType Get(DurationModelField entity)
        {
            return ExpressionType.Duration;
        }

        public ExpressionType Get(BooleanModelField entity)
        {
            return ExpressionType.Boolean;
        }

        public ExpressionType Get(NomenclatureModelField entity)
        {
            return ExpressionType.NomenclatureItem;
        }

        /// <summary>
        /// Insert fields are split by cardinality: a single insert yields InsertItem and a multiple
        /// insert yields MultipleInsertItem.
        /// </summary>
        public ExpressionType Get(SingleInsertModelField entity)
        {
            return ExpressionType.InsertItem;
        }

        public ExpressionType Get(MultipleInsertModelField entity)
        {
            return ExpressionType.MultipleInsertItem;
        }

        /// <summary>
        /// Computed fields map to the same type as their plain counterparts, so expressions cannot
        /// tell them apart by type.
        /// </summary>
        public ExpressionType Get(ComputedIntegerModelField entity)
        {
            return ExpressionType.Integer;
        }

        public ExpressionType Get(ComputedStringModelField entity)
        {
            return ExpressionType.String;
        }

        public ExpressionType Get(ComputedRealModelField entity)
        {
            return ExpressionType.Real;
        }

        public ExpressionType Get(ComputedDateModelField entity)
        {
            return ExpressionType.Date;
        }

        public ExpressionType Get(ComputedDurationModelField entity)
        {
            return ExpressionType.Duration;
        }


        public ExpressionType Get(ComputedBooleanModelField entity)
        {
            return ExpressionType.Boolean;
        }

        public ExpressionType Get(FileModelField entity)
        {
            return ExpressionType.File;
        }

        /// <summary>
        /// Rich text fields are exposed to expressions as String, the same as StringModelField.
        /// </summary>
        public ExpressionType Get(RichTextModelField entity)
        {
            return ExpressionType.String;
        }

        /// <summary>
        /// Timeline and table fields each get their own item type rather than a scalar type.
        /// </summary>
        public ExpressionType Get(TimeLineField entity)
        {
            return ExpressionType.TimeLineItem;
        }

        public ExpressionType Get(TableField entity)
        {
            return ExpressionType.TableItem;
        }

        #endregion


    }
}
