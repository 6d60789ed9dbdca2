<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwOpGroup.aspx.cs" Inherits="GwOpGroupPage" MasterPageFile="~/Main.master" %>

<%@ Import Namespace="System.Web.Profile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">
通道组管理
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server">
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
<table class="table table-striped table-hover table-bordered" id="grid-table2">
        <thead>
          <tr>
            <th>组名称</th>
            <th width="50%">组数据</th>
            <th width="140" class="even">操作功能</th>
          </tr>
        </thead>
        <tbody id="list">
        <%=RenderGroupList() %>
       </tbody>
      </table>
    </div>

<form>
<div class="modal fade" id="modal_opgroup" tabindex="-1" role="dialog" aria-labelledby="myModalLabel">
  <div class="modal-dialog modal-lg" role="document">
    
  </div>
</div>
</form>

<script type="text/javascript">
    var opList =<%=RenderOpListJson()%>;

    //function: 添加规则
    $(document).on("click", "#btnOpadd", function () {
        var opgroup = $("#opgroup");
        opgroup.append($("#OpgroupTemplate").render({
            opList: opList,
            al: 0,
            ap: '',
            keys: '',
            opid: '',
            weight: 0
        }, {
            onOpChange: function (e, target) {

                $("select[name=opid] option").each(function () {
                    $(this).show();
                });

                var opar = [];
                $("select[name=opid]").each(function () {
                    opar.push($(this).val());
                    $("select[name=opid]").find("option[value=" + $(this).val() + "]").hide();
                });

                $("select[name=opid]").find("option:visible").each(function () {
                    if ($(this).val() == opar[0]) {
                        $(this).hide();
                    }
                });
            }

        }));
    });
    $(document).on("click", ".action-row-del", function (e) {
        $(this).parents(".form-group").remove();
    });

    //编辑组
    $(".action-modal-edit").click(function () {
        var ID = $(this).data('id');

        $.ajax({
            url: "GwBaseHandler.ashx",
            dataType: 'json',
            data: { action: 'FindOpGroup', groupID: ID },
            success: function (res) {
                var data = {};
                data = res.data;
                $("#modal_opgroup > .modal-dialog").html($("#templateGroupform").render($.extend({
                    opList: opList,
                    action: "EditOpGroup"
                }, data), {
                    onOpChange: function (e, target) {

                        $("select[name=opid] option").each(function () {
                            $(this).show();
                        });

                        var opar = [];
                        $("select[name=opid]").each(function () {
                            opar.push($(this).val());
                            $("select[name=opid]").find("option[value=" + $(this).val() + "]").hide();
                        });

                        $("select[name=opid]").find("option:visible").each(function () {
                            if ($(this).val() == opar[0]) {
                                $(this).hide();
                            }
                        })

                    }
                }));
                $('#modal_opgroup').modal();
            }
        })

    });

    //群发 条目删除
    $(".modal-dialog").delegate(".action-delete", "click", function () {
        $(this).parents(".form-group").remove();
        $(".number").number(true);
    });

    //提示结果后重新加载列表
    function showAnswer(data) {
        $.message({
            title: "提示",
            type: data.success,
            text: data.message,
            close: function () {
                location.href = "GwOpGroup.aspx";
            }
        });
    }

    //保存组
    $(document).on("click", "#action-modal-comfirm", function () {
        $.ajaxFun({
            url: 'GwBaseHandler.ashx',
            dataType: 'JSON',
            data: $("#modal_opgroup :input").serialize() + "&" + $.param({
                action: 'EditOpGroup',
                groupID: $(this).data('id')
            }),
            success: showAnswer
        });
    });

    //删除组
    $(".action-delete").click(function () {
        var group = $(this).data('id');
        $.ajaxFun({
            url: 'GwBaseHandler.ashx',
            dataType: 'JSON',
            data: {
                action: 'DeleteOpGroup',
                groupID: group
            },
            success: showAnswer
        });

    });
</script>

<script type="text/template" id="templateGroupform">
 <div id="aaa" class="modal-content">
 <form id="groupform" method="post" action="GwOpGroup.aspx">
      <div class="modal-header">
        <h4 class="modal-title" >组信息</h4>
      </div>
      <div class="modal-body">
      <div class="form-horizontal">
          <div class="form-group">
            <div class="col-sm-8">
              <input type="text" name="GroupName" class="form-control" value="{{html groupData.GroupName }}" placeholder="请输入组名称">
            </div>
        </div>
      </div>
      <div class="form-horizontal">
       <div class="form-group">
            <div class="col-sm-3">
           <p class="help-block"> 通道 </p>
            </div>
            <div class="col-sm-2">
             <p class="help-block"> 权重值 </p>
            </div>
            <div class="col-sm-3">
             <p class="help-block"> != </p>
            </div>
        </div>
      <span id="opgroup">
        {{each opgroupData }}
        <div class="form-group">
            <div class="col-sm-3">
                <select class="form-control" name="opid">
                {{if  $value != undefined}}{{html ($value.opid) }}{{/if}}

                {{html showOP($value.opid,opList)}}
                </select>
            </div>
            <div class="col-sm-2">
              <input type="text" class="form-control number" name="weight" value="{{html ($value.weight) }}">
            </div>
            <div class="col-sm-4">
             <input type="text" class="form-control number" name="Minprice" value="{{html ($value.Minprice) }}">
            </div>
            <div class="col-sm-2 ">
                <a href="javascript:;" class="action-delete btn btn-xs btn-danger">删除通道</a> 
            </div>
        </div>
        {{/each}}
        </span>
        <div class="form-group">
            <div class="col-sm-8">
                <a href="javascript:;" role="button" class="btn btn-xs btn-default" id="btnOpadd">添加通道</a> 
            </div>
        </div>
        </div>
   
      </div>
      <div class="modal-footer">
          <button type="button" class="btn btn-default" data-dismiss="modal">关闭 </button>
          <button type="button" class="btn btn-primary" id="action-modal-comfirm" data-id={{html groupID}}>保存组</button>
      </div>
      </form>
      </div>
    </div>
    </div>
</script>
<script type="text/template" id="OpgroupTemplate">
        <div class="form-group">
            <div class="col-sm-3">选择通道
                <select class="form-control" name="opid">

                {{html showOP(opid,opList)}}
                </select>
            </div>
            <div class="col-sm-2">输入权重
              <input type="text" class="form-control number" name="weight" value="{{html (weight) }}">
            </div>
            <div class="col-sm-4">价格下限
              <input type="text" class="form-control number" name="Minprice" value="{{html (Minprice) }}">
            </div>
            <div class="col-sm-2">
                <a class="btn btn-danger btn-block action-row-del">删除</a>
            </div>
        </div>
    </script>
</asp:Content>
